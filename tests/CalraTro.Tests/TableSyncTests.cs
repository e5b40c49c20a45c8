/*
 * Tests two-way table sync between the local SQLite store and the sync server. The first download
 * brings only the account's rows. Local inserts use negative ids, which the server replaces, and
 * linked child rows are rekeyed to the new ids. Local updates and deletes are uploaded, and server
 * adds and deletes are downloaded. When both sides changed a row, the server copy wins. Sync
 * points limit what is downloaded, and the pending-change count and last sync time are checked
 * after each sync. Farms deleted on the server also leave the store along with their data folder.
 * Most checks compare f.ServerRows with local queries after one Synchronize call.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CalraTro.Models;
using Mitevex.Core.DataModel;
using Newtonsoft.Json.Linq;

namespace CalraTro.Tests
{
    public class TableSyncTests
    {
        [Fact]
        public void FirstDownloadFillsTheStoreWithTheAccountsRowsOnly()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            {
                // Only farms 1 and 2 come down for this account.
                Assert.Equal(new[] { 1, 2 }, Database.Instance.Query<FarmMaster>("select * from FarmMaster order by frm_id").Select(x => x.frm_id));
                Assert.Equal(2, Database.Instance.Query<CodeCropType>("select * from CodeCropType").Count);
                // Downloaded rows are not counted as pending local changes.
                Assert.Equal(0, f.Cloud().GetSyncStatus().CurrentChangeCount);
            }
        }

        [Fact]
        public void TwoWaySyncSendsInsertsUpdatesAndDeletesAndRekeysChildren()
        {
            using (var f = new SyncServerFixture())
            using (var sync = f.Open())
            {
                // New rows take negative ids from GetNextNegativeId. The session refers to the
                // task's negative id, so sync must rewrite that reference when the task gets a
                // server id.
                var task = new SessionTask { tsk_id = Database.Instance.GetNextNegativeId("SessionTask", "tsk_id"), tsk_fld_id = 10, tsk_crop_year = 2026 };
                task.Insert();
                var session = new Session { ssn_id = Database.Instance.GetNextNegativeId("Session", "ssn_id"), ssn_tsk_id = task.tsk_id };
                session.Insert();
                var farm = Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 1").Single();
                farm.frm_farm_name = "North Farm Ltd";
                farm.Update();
                Database.Instance.Query<FieldBenchmarkLocation>("select * from FieldBenchmarkLocation").Single().Delete();

                // Meanwhile another device adds a crop and deletes one.
                f.Server.State.AddRow("CodeCropType", new JObject { ["cct_id"] = 0, ["cct_name"] = "Barley", ["cct_cmp_id"] = 1 });
                var wheat = Database.Instance.Query<CodeCropType>("select * from CodeCropType where cct_name = 'Wheat'").Single();
                f.Server.State.DeleteRow("CodeCropType", wheat.sys_row_id);

                Assert.True(sync.Synchronize());

                // The server gives the task id 101. The session's ssn_tsk_id becomes 101 both on
                // the server and locally.
                var serverTask = f.ServerRows("SessionTask").Single(x => (Guid)x["sys_row_id"] == task.sys_row_id);
                Assert.Equal(101, (long)serverTask["tsk_id"]);
                Assert.Equal(101, (long)f.ServerRows("Session").Single(x => (Guid)x["sys_row_id"] == session.sys_row_id)["ssn_tsk_id"]);
                Assert.Equal(101, Database.Instance.Query<Session>("select * from Session where sys_row_id = ?", session.sys_row_id).Single().ssn_tsk_id);
                Assert.Equal("North Farm Ltd", (string)f.ServerRows("FarmMaster").Single(x => (int)x["frm_id"] == 1)["frm_farm_name"]);
                Assert.Empty(f.ServerRows("FieldBenchmarkLocation"));
                // Wheat was deleted on the server, Barley was added there and Canola was kept, so
                // the local list becomes Barley, Canola.
                Assert.Equal(new[] { "Barley", "Canola" }, Database.Instance.Query<CodeCropType>("select * from CodeCropType order by cct_name").Select(x => x.cct_name));
                // After sync no local change is pending.
                Assert.Equal(0, f.Cloud().GetSyncStatus().CurrentChangeCount);
            }
        }

        [Fact]
        public void LinkedUpdateOnTwoMembersOfATableWithoutASecondaryKeyRekeysTheChildren()
        {
            // The table is keyed by fld_id with no secondary key. EventField links to it on both
            // field id and crop year.
            var table = Table<FieldDetail>.Build("FieldDetail", x => x.fld_id, null)
                .LinkedTable<FieldDetail, EventField>((a, b) => a.fld_id == b.evf_fld_id && a.fld_crop_year == b.evf_crop_year);

            // Each linked update builds SQL from the old row and the new row. Rekeying field -1 to
            // 12 in 2026 sets only evf_fld_id, and crop year stays a filter in the WHERE clause.
            string sql = table.LinkedUpdates.Single()(new FieldDetail { fld_id = -1, fld_crop_year = 2026 }, new FieldDetail { fld_id = 12, fld_crop_year = 2026 });

            Assert.Equal("UPDATE EventField SET evf_fld_id = 12 WHERE evf_fld_id = -1 and evf_crop_year = 2026", sql);
        }

        [Fact]
        public void UpdateOfARowChangedOnTheServerIsRefusedAndTheServerCopyKept()
        {
            using (var f = new SyncServerFixture())
            using (var sync = f.Open())
            {
                var farm = Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 1").Single();
                farm.frm_farm_name = "Local name";
                farm.Update();
                var row = f.ServerRows("FarmMaster").Single(x => (int)x["frm_id"] == 1);
                row["frm_farm_name"] = "Server name";
                // The server row is changed after the local edit, so both sides hold a different
                // name.
                f.Server.State.UpdateRow("FarmMaster", farm.sys_row_id, row, out _);

                // Sync still reports success when the upload is refused.
                Assert.True(sync.Synchronize());

                // The server's name wins both on the server and locally, and the refused local
                // change no longer counts as pending.
                Assert.Equal("Server name", (string)f.ServerRows("FarmMaster").Single(x => (int)x["frm_id"] == 1)["frm_farm_name"]);
                Assert.Equal("Server name", Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 1").Single().frm_farm_name);
                Assert.Equal(0, f.Cloud().GetSyncStatus().CurrentChangeCount);
            }
        }

        [Fact]
        public async Task SyncPointsLimitTheDownloadToLaterChangesAndGiveTheStatus()
        {
            using (var f = new SyncServerFixture())
            using (var sync = f.Open(lastOrgRowVersion: 10))
            {
                var cloud = f.Cloud();
                // After the first sync, the store's last row version equals the server version.
                Assert.Equal(f.Server.State.Version, sync.GetLastRowVersion());
                // Row version 12 counts as modified and row version 5 does not.
                Assert.True(sync.IsModified(SysRowUtility.ToRowVersion(12)));
                Assert.False(sync.IsModified(SysRowUtility.ToRowVersion(5)));

                var farm = Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 2").Single();
                farm.frm_farm_name = "South Farm Ltd";
                farm.Update();
                // One local update makes the pending count 1.
                Assert.Equal(1, cloud.GetSyncStatus().CurrentChangeCount);
                var canola = f.ServerRows("CodeCropType").Single(x => (string)x["cct_name"] == "Canola");
                canola["cct_name"] = "Canola (Argentine)";
                f.Server.State.UpdateRow("CodeCropType", (Guid)canola["sys_row_id"], canola, out _);

                var started = DateTime.UtcNow;
                Assert.True((await cloud.SynchronizeDatabaseAsync(f.SignIn(cloud))).IsSuccess);

                var info = f.Server.State.SyncInfos.Last();
                Assert.Equal(1, (int)info["client_update_count"]);
                // The server's sync record counts one update from the client and two sent to it.
                Assert.Equal(2, (int)info["service_update_count"]);
                Assert.Equal(f.Server.State.Version, sync.GetLastRowVersion());
                var status = cloud.GetSyncStatus();
                Assert.Equal(0, status.CurrentChangeCount);
                // The last sync time is at or after the moment taken before the call.
                Assert.True(status.LastSyncDateTime >= started);

                // A sync with nothing to download moves the time too.
                started = DateTime.UtcNow;
                Assert.True((await cloud.SynchronizeDatabaseAsync(f.SignIn(cloud))).IsSuccess);
                Assert.True(cloud.GetSyncStatus().LastSyncDateTime >= started);
            }
        }

        [Fact]
        public async Task FarmsLostOnTheServerLeaveTheStoreWithTheirFiles()
        {
            using (var f = new SyncServerFixture())
            using (f.Open())
            {
                var cloud = f.Cloud();
                // A file is placed under farm 2's folder before the server deletes farm 2.
                var southFiles = Path.Combine(f.DataFolder, "2", "contacts");
                Directory.CreateDirectory(southFiles);
                File.WriteAllText(Path.Combine(southFiles, "7.jpg"), "photo");
                var south = Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 2").Single();
                f.Server.State.DeleteRow("FarmMaster", south.sys_row_id);

                Assert.True((await cloud.SynchronizeDatabaseAsync(f.SignIn(cloud))).IsSuccess);

                // Farm 2 leaves the store, and its whole folder under DataFolder is removed.
                Assert.Equal(new[] { 1 }, Database.Instance.Query<FarmMaster>("select * from FarmMaster").Select(x => x.frm_id));
                Assert.False(Directory.Exists(Path.Combine(f.DataFolder, "2")));
            }
        }
    }
}
