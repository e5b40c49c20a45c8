/*
 * Runs the phone app's start-up on the headless Xamarin.Forms platform in a fixed order. First it
 * initialises Forms and registers services, then opens the system database, sets it as the system
 * instance, creates and patches its tables, and points every server URL at the one given. Next it
 * signs in and syncs the user's store, fetches an access token and syncs files. It then picks a
 * farm and crop year and syncs its assets, all on static ViewModelBag state set before the fleet
 * list and farm map pages are built. It returns 1 when sign-in or sync fails and 0 after printing
 * what the pages show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalraTro;
using Mitevex.Core;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;

namespace MitevexAppStart
{
    /// <summary>
    /// Does the phone host's part at the app's start: starts Xamarin.Forms on the headless
    /// platform, registers the services, opens and patches the system store, signs in and syncs
    /// the user's store from the sync server, then opens the fleet vehicle list and the farm map on
    /// that data and prints what they show.
    /// Usage: MitevexAppStart serverUrl [user password [orgId [dataFolder]]]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The server URL is required; with no arguments this indexing throws.
            string serverUrl = args[0];
            // User and password are taken only when both are given: with just "url bob", Length is
            // 2 and the user stays "grower".
            string user = args.Length > 2 ? args[1] : "grower";
            string password = args.Length > 2 ? args[2] : "wheat";
            // int.Parse throws on a non-numeric org id.
            int orgId = args.Length > 3 ? int.Parse(args[3]) : 77;
            // The trailing slash matters because every later path is built by plain string
            // concatenation, e.g. root + SYSTEM_DB_NAME and PhoneDatabaseDir + "Data/".
            string root = Path.Combine(args.Length > 4 ? args[4] : Path.Combine(Path.GetTempPath(), "MitevexAppStart"), ViewModelBag.ROOT_FOLDER_NAME) + "/";
            Directory.CreateDirectory(root);

            // Initialised before any service registration or page creation below.
            Xamarin.Forms.Platform.Headless.Forms.Init();
            // These registrations are resolved later through DependencyService.Get, as the asset
            // sync below does.
            DependencyService.Register<ITranslateService, StringTableTranslator>();
            DependencyService.Register<ICalraTroService, CalraTroService>();

            using (var systemDatabase = new MitevexSystemDatabase(root + SysAppState.SYSTEM_DB_NAME))
            {
                // Set as the system instance before table creation and patching, neither of which
                // is handed the database.
                Database.SetSystemInstance(systemDatabase);
                systemDatabase.CreateSystemTables();
                DatabasePatcher.CheckAndPatchSystemDB();

                var settings = SysAppSettings.GetSettings();
                settings.SyncServerUrl = serverUrl;
                settings.DataCenterUrl = serverUrl;
                settings.CFSyncUrl = serverUrl;
                settings.Update();

                ViewModelBag.PhoneDatabaseDir = root;
                ViewModelBag.AccountName = user;
                // For the default user this gives <root>/Data/grower, the folder both
                // synchronisers below use.
                string dataFolder = ViewModelBag.PhoneDatabaseDir + "Data/" + ViewModelBag.AccountName;

                using (var synchronizer = new CalraTrohronizer() { SyncServerUrl = serverUrl })
                {
                    // Initialize reports failure by returning false; only the first line of
                    // LastError is printed, so "timeout\nstack..." prints "timeout".
                    if (!synchronizer.Initialize(dataFolder, user, password, orgId, 0))
                    {
                        Console.WriteLine("Sign-in or sync failed: " + synchronizer.LastError.Split('\n')[0]);
                        return 1;
                    }
                    Console.WriteLine("Store of {0} synced: row version {1}, {2} tasks, {3} soil sample tasks, {4} scouted fields, {5} scouting reports",
                        user, synchronizer.GetLastRowVersion(), synchronizer.GetTasks().Count, synchronizer.GetSoilSampleTasks().Count,
                        synchronizer.GetFieldScouting().Count, synchronizer.GetFieldScoutingReports().Count);

                    // The second synchroniser works on the same system database and data folder as
                    // the first.
                    var cloud = new CloudSynchronizer(Database.Instance, dataFolder, serverUrl, ViewModelBag.GetUserAgent(0), null, null, serverUrl, serverUrl);
                    var account = cloud.GetAccessTokenAsync(user, password).Result;
                    ViewModelBag.AccountKey = account.Value.AccessToken;
                    // The token just obtained is stored in ViewModelBag before it is passed to the
                    // file sync.
                    var files = cloud.SynchronizeFilesAsync(ViewModelBag.AccountKey).Result;
                    Console.WriteLine("File sync: {0}", files.ResultCode);

                    // The farm of the given org is preferred; otherwise the one with the lowest
                    // frm_id is taken, and First throws when the store has no farms at all.
                    var farm = Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_cf_org_id = ?", orgId).FirstOrDefault()
                        ?? Database.Instance.Query<FarmMaster>("select * from FarmMaster order by frm_id").First();
                    ViewModelBag.FarmMasterId = farm.frm_id;
                    // The latest crop year of the farm's fields in the store, so the map shows the synced year.
                    ViewModelBag.CropYear = Database.Instance.ExecuteScalar<int?>("select max(fld_crop_year) from FieldDetail where fld_frm_id = ?", farm.frm_id) ?? DateTime.Now.Year;
                    // Called only after FarmMasterId and CropYear are set; CropYear falls back to
                    // the current year when the farm has no fields, since max over no rows is
                    // null.
                    ViewModelBag.GetCurrentFarm();
                    Console.WriteLine("Farm {0}: {1}", farm.frm_id, farm.frm_farm_name);
                    Console.WriteLine("Asset sync: {0}", DependencyService.Get<ICalraTroService>().SyncAssetData(farm.frm_id).Result);

                    var fleet = new FleetVehicleListPage();
                    // A null ItemsSource is read as an empty fleet, and the page's no-vehicles
                    // label is printed instead.
                    var groups = (IEnumerable<AssetGroupModel>)fleet.FindByName<ListView>("groupedVehicleListView").ItemsSource;
                    if (groups == null)
                        Console.WriteLine("Fleet: {0}", fleet.FindByName<Label>("noVehicles").Text);
                    foreach (var group in groups ?? Enumerable.Empty<AssetGroupModel>())
                    {
                        // Each group's vehicle names come from the store by group id and are
                        // joined with ", ".
                        var vehicles = Asset.GetByGroupId(group.AssetGroupId).Select(x => x.as_name);
                        Console.WriteLine("Fleet group {0}: {1}", group.Title, string.Join(", ", vehicles));
                    }

                    var mapPage = new FarmMasterMapView();
                    // The ready handler is invoked directly right after the lookup, before the
                    // visible region and annotations are read.
                    var map = mapPage.FindByName<MitevexMapView>("mapView");
                    ((IMapReadyCallBack)map).OnMapReadyHandler();
                    Console.WriteLine("Page: {0}", mapPage.Title);
                    // The 0.#### format keeps up to four decimals and drops trailing zeros, so
                    // 42.0100 prints as 42.01.
                    Console.WriteLine("Map centred at {0:0.####}, {1:0.####} ({2:0.####} by {3:0.####} degrees)", map.VisibleRegion.Center.Latitude, map.VisibleRegion.Center.Longitude,
                        map.VisibleRegion.LatitudeDegrees, map.VisibleRegion.LongitudeDegrees);
                    // Null annotations are treated as none; vehicles print sorted by name.
                    foreach (var annotation in (map.AssetAnnotations ?? new List<AssetData>()).OrderBy(x => x.Name))
                    {
                        Console.WriteLine("Map vehicle {0} at {1:0.####}, {2:0.####}", annotation.Name, annotation.Pin.Position.Latitude, annotation.Pin.Position.Longitude);
                    }
                }
            }
            return 0;
        }
    }
}
