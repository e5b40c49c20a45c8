/*
 * Covers connected-farm data kept in the local store. A direct sync must bring down assets,
 * groups, statuses, implements, imagery orders, task coverage and a per-entity last-modified time.
 * A background timer must refresh asset statuses for a farm other than the current one. Both tests
 * sign in through the fixture's CloudSynchronizer first. The background test stops all sync in a
 * finally, so no timer keeps running after the fixture is disposed.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalraTro;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;

namespace CalraTro.Tests
{
    public class ConnectedFarmTests
    {
        [Fact]
        public async Task ConnectedFarmSyncBringsAssetsStatusesImplementsImageryAndCoverage()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            {
                var cloud = f.Cloud();
                var token = f.SignIn(cloud);

                // Farm 1 is synced with a token exchanged from the account token.
                Assert.True((await cloud.SynchronizeCFDataAsyncWithADSToken(token, 1, true)).IsSuccess);

                Assert.Equal(new[] { "Grain truck", "Red tractor" }, Asset.GetAll(1).Select(x => x.as_name));
                Assert.Equal(new[] { "Tractors", "Trucks" }, AssetGroup.GetAll(1).Select(x => x.ag_name));
                Assert.Equal(2, AssetStatus.GetAll(1).Count);
                Assert.Equal("Air seeder", FarmImplement.GetAll(1).Single().impl_name);
                Assert.Single(FieldImageryOrder.GetAll(1));
                Assert.Single(FieldTaskCoverage.GetAll(1));
                // The download records the server's last-modified time for the "assets" entity of
                // farm 1.
                Assert.Equal(new DateTime(2026, 1, 2), CFLastModifiedEntity.GetByFarmAndEntity(1, "assets").cflm_lastUpdatedUTC);

                // A kept, still valid token ends a later unforced sync at once.
                Assert.Equal(SyncResultCode.None, (await cloud.SynchronizeCFDataAsyncWithADSToken(token, 1, true)).ResultCode);
            }
        }

        [Fact]
        public async Task BackgroundSyncRefreshesAssetStatusesOnItsTimer()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            using (var system = AppStart.OpenSystemStore(f))
            {
                var cloud = f.Cloud();
                ViewModelBag.AccountKey = f.SignIn(cloud);
                // The timer's farm is not the current one.
                ViewModelBag.FarmMasterId = 2;
                // Refreshing the token for farm 1 leaves a saved token for the timer to use. No
                // statuses exist before the timer runs.
                await cloud.RefreshADSToken(ViewModelBag.AccountKey, 1);
                Assert.Empty(AssetStatus.GetAll(1));

                // The timer starts for farm 1 with 0.2 as its interval.
                RealTimeDataSynchronizer.Instance.StartBackgroundSyncForFarm(1, 0.2);
                try
                {
                    var clock = Stopwatch.StartNew();
                    // The loop polls every 100 ms for up to 20 seconds until both statuses arrive.
                    // The assertion after the loop decides the result.
                    while (AssetStatus.GetAll(1).Count < 2 && clock.Elapsed < TimeSpan.FromSeconds(20))
                        Thread.Sleep(100);
                }
                finally
                {
                    // Stopping in finally ends the timer even if polling throws.
                    RealTimeDataSynchronizer.Instance.StopAllSync();
                }
                Assert.Equal("Working", AssetStatus.GetAll(1).Single(x => x.ass_id == 21).ass_status);
            }
        }
    }
}
