/*
 * Keeps named server environments, each a set of service endpoints, in the system SQLite database
 * and resolves which one the app currently uses. GetAll backs every lookup: it reads the table
 * and, when it is empty, seeds seven fixed environments, so the first call on a fresh database
 * writes rows. The name and sync-URL lookups filter that list. GetCurrentSysEnvironmentUrl passes
 * the saved sync server setting through the URL lookup to return that environment's application
 * address.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core
{
    /// <summary>
    /// Rows are read and written through Database.SystemInstance; Id is generated by SQLite through
    /// the AutoIncrement primary key.
    /// </summary>
    public class SysEnvironmentUrl : DataModel.ISystemModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Name { get; set; }
        public string SyncServerUrl { get; set; }
        public string ApplicationUrl { get; set; }
        public string DataCenterUrl { get; set; }
        public string CFTileUrl { get; set; }
        public string CFSyncUrl { get; set; }
        public SysEnvironmentUrl()
        {

        }

        public void Insert()
        {
            DataModel.Database.SystemInstance.Insert(this);
        }

        /// <summary>
        /// SQLite-net matches the stored row by the Id primary key, so this only affects rows that
        /// carry the Id they were stored with.
        /// </summary>
        public void Update()
        {
            DataModel.Database.SystemInstance.Update(this);
        }

        public static List<SysEnvironmentUrl> GetAll()
        {
            // Each call re-reads the table, so rows added by Insert or changed by Update show up
            // on the next call.
            var list = Mitevex.Core.DataModel.Database.SystemInstance.Query<SysEnvironmentUrl>("Select * from SysEnvironmentUrl").ToList();

            // Only an empty table triggers seeding; once any row exists, the stored rows are
            // returned as they are.
            if (list != null && list.Count > 0)
            {
                return list;
            }
            else
            {
                // Each seed entry is inserted as soon as it is filled in, so if one insert throws,
                // earlier rows stay written and the next call returns only those.
                List<SysEnvironmentUrl> list1 = new List<SysEnvironmentUrl>();

                SysEnvironmentUrl production = new SysEnvironmentUrl();
                production.Name = "Production";
                production.SyncServerUrl = "https://sync.landrecords.example";
                production.ApplicationUrl = "https://www.landrecords.example/";
                production.DataCenterUrl = "https://clientsvcs.clientportal.example";
                production.CFTileUrl = "https://tile.mapservice.example";
                production.CFSyncUrl = "https://sync.mapservice.example";
                production.Insert();
                list1.Add(production);

                SysEnvironmentUrl iceman = new SysEnvironmentUrl();
                iceman.Name = "Iceman";
                iceman.SyncServerUrl = "https://iceman-app-sync.devteam.example";
                iceman.ApplicationUrl = "https://iceman-app.devteam.example/";
                iceman.DataCenterUrl = "https://iceman-clientsvcs.devteam.example";
                iceman.CFTileUrl = "https://iceman-tile.devteam.example";
                iceman.CFSyncUrl = "https://iceman-sync.devteam.example";
                iceman.Insert();
                list1.Add(iceman);

                SysEnvironmentUrl nucleus = new SysEnvironmentUrl();
                nucleus.Name = "Nucleus";
                nucleus.SyncServerUrl = "https://nucleus-app-sync.devteam.example";
                nucleus.ApplicationUrl = "https://nucleus-app.devteam.example/";
                nucleus.DataCenterUrl = "https://nucleus-clientsvcs.devteam.example";
                nucleus.CFTileUrl = "https://nucleus-tile.devteam.example";
                nucleus.CFSyncUrl = "https://nucleus-sync.devteam.example";
                nucleus.Insert();
                list1.Add(nucleus);

                SysEnvironmentUrl test = new SysEnvironmentUrl();
                test.Name = "Test";
                test.SyncServerUrl = "https://tst-app-sync.devteam.example";
                test.ApplicationUrl = "https://tst-app.devteam.example/";
                test.DataCenterUrl = "https://tst-clientsvcs.devteam.example";
                test.CFTileUrl = "https://tst-tile.devteam.example";
                test.CFSyncUrl = "https://tst-sync.devteam.example";
                test.Insert();
                list1.Add(test);

                SysEnvironmentUrl staging = new SysEnvironmentUrl();
                staging.Name = "Staging";
                staging.SyncServerUrl = "https://rel-app-sync.releasehost.example";
                staging.ApplicationUrl = "https://rel-app.releasehost.example/";
                staging.DataCenterUrl = "https://rel-clientsvcs.releasehost.example";
                staging.CFTileUrl = "https://rel-tile.releasehost.example";
                staging.CFSyncUrl = "https://rel-sync.releasehost.example";
                staging.Insert();
                list1.Add(staging);

                SysEnvironmentUrl rogue = new SysEnvironmentUrl();
                rogue.Name = "Rogue";
                rogue.SyncServerUrl = "https://rogue-app-sync.mapservice.example";
                rogue.ApplicationUrl = "http://rogue-app.mapservice.example";
                rogue.DataCenterUrl = "https://rogue-clientsvcs.clientportal.example";
                rogue.CFTileUrl = "https://rogue-tile.mapservice.example";
                rogue.CFSyncUrl = "https://rogue-sync.mapservice.example";
                rogue.Insert();
                list1.Add(rogue);

                // Inserted with only its name, so all its URL properties are null.
                SysEnvironmentUrl other = new SysEnvironmentUrl();
                other.Name = "Other";
                other.Insert();
                list1.Add(other);

                return list1;
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison on SyncServerUrl. First throws when nothing matches,
        /// and the catch turns that, or any error from GetAll, into null. A null u matches the
        /// seeded Other entry, whose SyncServerUrl is null.
        /// </summary>
        public static SysEnvironmentUrl GetSysEnvironmentUrlByUrl(string u)
        {
            try
            {
                return GetAll().Where(x => x.SyncServerUrl == u).Select(x => x).First();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same pattern keyed on Name; with duplicate names the first row returned wins.
        /// </summary>
        public static SysEnvironmentUrl GetSysEnvironmentUrlByName(string n)
        {
            try
            {
                return GetAll().Where(x => x.Name == n).Select(x => x).First();
            }
            catch
            {
                return null;
            }
        }

        public static string GetCurrentSysEnvironmentUrl()
        {
            // A saved sync setting equal to the Production sync address returns the Production
            // ApplicationUrl; a setting matching no entry returns an empty string.
            var sysEnvironmentUrl = GetSysEnvironmentUrlByUrl(Mitevex.Core.DataModel.SysAppSettings.GetSettings().SyncServerUrl);
            if (sysEnvironmentUrl != null)
                return sysEnvironmentUrl.ApplicationUrl;
            else
                return string.Empty;
        }
    }
}
