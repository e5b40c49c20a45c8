/*
 * Keeps the single row of service addresses in the system database under Id 1. GetSettings builds
 * an object and calls Get(1). Get copies a stored row into the object, or, when no row exists,
 * fills in built-in defaults and inserts them. The first call therefore creates the row, and later
 * calls read it back.
 */
using System.Linq;
using SQLite;
namespace Mitevex.Core.DataModel
{
    public class SysAppSettings :ISystemModel
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string SyncServerUrl { get; set; }
        public string ApplicationUrl { get; set; }
        public string DataCenterUrl { get; set; }
        public string CFTileUrl { get; set; }
        public string CFSyncUrl { get; set; }
        public ISystemModel Get(int id)
        {
            var result = Database.SystemInstance.Query<SysAppSettings>("Select * from SysAppSettings where Id = ?", new object[]{id});
            if (result != null && result.Count > 0)
            {
                this.Id = result[0].Id;
                this.SyncServerUrl = result[0].SyncServerUrl;
                this.ApplicationUrl = result[0].ApplicationUrl;
                this.DataCenterUrl = result[0].DataCenterUrl;
                this.CFTileUrl = result[0].CFTileUrl;
                this.CFSyncUrl = result[0].CFSyncUrl;
                // The fields are copied onto this object as well as returned, which lets
                // GetSettings ignore the return value and use its own object.
                return result[0];
            }
            // With no stored row, the defaults are saved under Id 1 whatever id was asked for.
            this.Id = 1;
            this.SyncServerUrl = "https://sync.orchard-app.example";
            this.ApplicationUrl = "https://www.orchard-app.example/";
            this.DataCenterUrl = "https://clientsvcs.meadowlink.example/";
            this.CFTileUrl = "https://tile.meadowlink.example";
            this.CFSyncUrl= "https://sync.meadowlink.example";
            this.Insert();
            return this;
        }

        public static SysAppSettings GetSettings()
        {
            SysAppSettings setting = new SysAppSettings();
            setting.Get(1);
            return setting;
        }

        public void Insert()
        {
            Database.SystemInstance.Insert(this);
        }
            
        public void Update()
        {
            Database.SystemInstance.Update(this);
        }
    }
}
