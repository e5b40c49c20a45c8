/*
 * Runs the app's own jobs on a store that SyncServerFixture.Open has synced. The checks cover
 * schema patching of the system and data stores, saving and restoring ViewModelBag state, a
 * view-model insert whose linked row is rekeyed by sync, and access checks from synced grants.
 * They also build the fleet page and the farm map from synced data. ViewModelBag fields,
 * DependencyService registrations and the Database instances are static, so steps must run in
 * order. Parallel test runs are disabled for the assembly, which keeps that shared state from
 * crossing between tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalraTro;
using Mitevex.Core;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;

namespace CalraTro.Tests
{
    /// <summary>
    /// The app's own database-backed jobs on a store synced from the server.
    /// </summary>
    public class AppDataTests
    {
        [Fact]
        public void StoresArePatchedAndTheAppStateIsKept()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            using (AppStart.OpenSystemStore(f))
            {
                // OpenSystemStore patched the system store, so its stored version equals the last
                // system patch number.
                Assert.Equal(SysDBPatch.GetLastPatchNum(), new SysDBVersion().RetreiveVersion().Version);
                Assert.Equal(f.Url, SysAppSettings.GetSettings().SyncServerUrl);
                // Open patched the data store the same way. The query below checks that one of the
                // patched views exists.
                Assert.Equal(DBPatch.GetLastPatchNum(), new DBVersion().RetreiveVersion().Version);
                Assert.Single(Database.Instance.Query<Models.TableInfo>("select name from sqlite_master where type = 'view' and name = 'CompanyFarmPesticideView'"));

                ViewModelBag.FarmMasterId = 2;
                ViewModelBag.SaveState();
                // Clearing the field before RetreiveState shows that the 2 comes back from saved
                // state, not from memory.
                ViewModelBag.FarmMasterId = 0;
                ViewModelBag.RetreiveState();
                Assert.Equal(2, ViewModelBag.FarmMasterId);
            }
        }

        [Fact]
        public void ViewModelInsertIsSentWithItsLinkedRowRekeyed()
        {
            using (var f = new SyncServerFixture())
            using (var sync = f.Open())
            {
                var rain = new FarmEventViewModel() { FrmId = 1, CropYear = 2026, Comments = "Rain", Rainfall = 12 };
                rain.InsertForFieldIrrigation(10, 2026);
                // Before sync the local insert gets the negative id -1.
                Assert.Equal(-1, rain.Id);

                Assert.True(sync.Synchronize());

                var serverEvent = f.ServerRows("FarmEvent").Single();
                // After sync the server assigns evt_id 1, and the linked EventField row's
                // evf_evt_id follows from -1 to 1. The local lookup by field 10 and year 2026
                // still finds the event.
                Assert.Equal(1, (int)serverEvent["evt_id"]);
                Assert.Equal(1, (int)f.ServerRows("EventField").Single()["evf_evt_id"]);
                Assert.Equal("Rain", FarmEventViewModel.GetAllForFieldIrrigation(10, 2026).Single().Comments);
            }
        }

        [Fact]
        public void AccessChecksUseTheSyncedGrants()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            {
                var access = new AuthorizationManager();
                // Resources 6, 20 and 21 map to View, Edit and None from the grants synced for
                // farm 1 in 2026.
                Assert.Equal(AccessType.View, access.CheckResourceAccess(6, "grower", 2026, 1));
                Assert.Equal(AccessType.Edit, access.CheckResourceAccess(20, "grower", 2026, 1));
                Assert.Equal(AccessType.None, access.CheckResourceAccess(21, "grower", 2026, 1));
            }
        }

        [Fact]
        public async Task FleetPageShowsTheVehiclesOfTheAssetSyncService()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            using (AppStart.OpenSystemStore(f))
            {
                // The headless Forms platform must be initialised before any page or view is
                // constructed.
                Xamarin.Forms.Platform.Headless.Forms.Init();
                // The registration must come before the service is resolved below. AccountKey and
                // FarmMasterId are set next because SyncAssetData(1) runs with them.
                DependencyService.Register<ICalraTroService, CalraTroService>();
                var cloud = f.Cloud();
                ViewModelBag.AccountKey = f.SignIn(cloud);
                ViewModelBag.FarmMasterId = 1;

                Assert.True(await DependencyService.Get<ICalraTroService>().SyncAssetData(1));

                var page = new FleetVehicleListPage();
                var groups = (IEnumerable<AssetGroupModel>)page.FindByName<ListView>("groupedVehicleListView").ItemsSource;
                // The page fills its grouped list when it is constructed, so the groups must
                // already be in the store.
                Assert.Equal(new[] { "Tractors", "Trucks" }, groups.Select(x => x.Title));

                ViewModelBag.CropYear = 2026;
                // CropYear and the current farm are set before the map view is created, and the
                // map centre is checked against them.
                ViewModelBag.GetCurrentFarm();
                var map = new FarmMasterMapView().FindByName<MitevexMapView>("mapView");
                ((IMapReadyCallBack)map).OnMapReadyHandler();
                // The coordinates are compared to 4 decimal places.
                Assert.Equal(50.5, map.VisibleRegion.Center.Latitude, 4);
                Assert.Equal(-100.245, map.VisibleRegion.Center.Longitude, 4);
            }
        }
    }
}
