/*
 * Tests the facade CalraTrohronizer offers over the synced store. It hands out tasks, soil
 * samples, scouting and reports, and looks up rows by sys_row_id and by CF id. A new path feature
 * is inserted locally and a report path is deleted through the facade, and sync must push both. A
 * failed insert must not stop later writes. Reopening an existing store must sync it in place,
 * keeping local edits. Each test opens the grower's store through SyncServerFixture.Open and runs
 * every call against Database.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;
using Newtonsoft.Json.Linq;

namespace CalraTro.Tests
{
    public class FacadeTests
    {
        [Fact]
        public void FacadeHandsOutTheFarmsTasksSamplesScoutingAndReports()
        {
            using (var f = new SyncServerFixture())
            using (var sync = f.Open())
            {
                Assert.Single(sync.GetTasks().Single().Seeds);
                var samples = sync.GetSoilSampleTasks().Single().GetSoilSamples();
                Assert.Equal(new[] { "S1", "S2" }, samples.Select(x => x.SampleId));
                // Samples are copied onto a newly created task to show SetSoilSamples and
                // GetSoilSamples round-trip. The second sample keeps its longitude, -100.24.
                var created = MitevexSoilSampleTask.CreateTask();
                created.SetSoilSamples(samples);
                Assert.Equal(-100.24, created.GetSoilSamples()[1].Longitude);
                Assert.Single(sync.GetFieldScouting());
                var report = sync.GetFieldScoutingReports().Single();

                var reportRow = Database.Instance.Query<FieldReport>("select * from FieldReport").Single();
                // Report lookups take the row's sys_row_id as a string. A fresh Guid matches no
                // row.
                Assert.NotNull(sync.GetMitevexFieldScoutingReport(reportRow.sys_row_id.ToString()));
                Assert.False(sync.HasRecord<FieldReport>(Guid.NewGuid().ToString()));
                // The static lookup maps CF id 5010 to field 10.
                Assert.Equal(10, CalraTrohronizer.GetFieldDetailByCfId(5010).fld_id);
                Assert.True(sync.IsOrgFieldDetail(10, 2026));
                Assert.False(sync.IsOrgFieldDetail(11, 0));
                // On this freshly synced store, both getters return -1.
                Assert.Equal(-1, sync.GetFieldPathId());
                Assert.Equal(-1, sync.GetFieldGeoFeatureId());
            }
        }

        [Fact]
        public void NewAndDeletedPathsAreWrittenBackAndReachTheServer()
        {
            using (var f = new SyncServerFixture())
            using (var sync = f.Open())
            {
                var data = new MitevexFieldPathFeatureData();
                data.Geometry = new MitevexFeatureGeometry() { Type = "LineString" };
                data.Geometry.Coordinates.Add(new MitevexFeatureGeometryCoordinate() { Longitude = -100.2, Latitude = 50.5 });
                data.Geometry.Coordinates.Add(new MitevexFeatureGeometryCoordinate() { Longitude = -100.1, Latitude = 50.6 });
                // The path is for field 10 in crop year 2026 and is named "Drain". Its geometry is
                // the two-point LineString built above.
                var path = new MitevexFieldPathFeature(null, 10, 2026, "Drain", data);
                path.InsertOrUpdate();
                // Like other local inserts, the new path gets the negative id -1 until sync.
                Assert.Equal(-1, path.Id);
                var reportPath = Database.Instance.Query<FieldReportPath>("select * from FieldReportPath").Single();
                // The one seeded report path is deleted through the facade, so the deletion is
                // queued for sync.
                sync.GetMitevexFieldReportPathFeature(reportPath.sys_row_id.ToString()).Delete();

                Assert.True(sync.Synchronize());

                Assert.Equal(1, (int)f.ServerRows("FieldPath").Single()["fpt_id"]);
                // The server assigns fpt_id 1, and the local feature found by its RowId now
                // carries that id.
                Assert.Equal(1, sync.GetMitevexFieldPathFeature(path.RowId).Id);
                Assert.Empty(f.ServerRows("FieldReportPath"));
                // Once its path is deleted, no scouting reports remain.
                Assert.Empty(sync.GetFieldScoutingReports());
            }
        }

        [Fact]
        public void FailedWriteLeavesTheStoreWritable()
        {
            using (var f = new SyncServerFixture())
            using (var sync = f.Open())
            {
                var farm = Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 1").Single();
                // Inserting an existing farm row fails with an SQLiteException. The update and
                // sync after it show the store still accepts writes.
                Assert.ThrowsAny<SQLite.SQLiteException>(() => Database.Instance.Insert(farm));
                farm.frm_farm_name = "North Farm Ltd";
                farm.Update();

                Assert.True(sync.Synchronize());

                Assert.Equal("North Farm Ltd", (string)f.ServerRows("FarmMaster").Single(x => (int)x["frm_id"] == 1)["frm_farm_name"]);
            }
        }

        [Fact]
        public void ReopenedStoreIsSynchronizedInsteadOfRebuilt()
        {
            using (var f = new SyncServerFixture())
            {
                using (var sync = f.Open())
                {
                    var farm = Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 1").Single();
                    farm.frm_farm_name = "Kept locally";
                    // Disposing this synchronizer closes the store, and the local edit is kept in
                    // it.
                    farm.Update();
                }
                // The server gains a crop row while the store is closed.
                f.Server.State.AddRow("CodeCropType", new JObject { ["cct_id"] = 0, ["cct_name"] = "Oats", ["cct_cmp_id"] = 1 });

                using (var sync = f.Open())
                {
                    // On reopen the local name survives and reaches the server, and the new server
                    // row is downloaded. This means the store was synchronized, not rebuilt from
                    // the server.
                    Assert.Equal("Kept locally", Database.Instance.Query<FarmMaster>("select * from FarmMaster where frm_id = 1").Single().frm_farm_name);
                    Assert.Equal("Kept locally", (string)f.ServerRows("FarmMaster").Single(x => (int)x["frm_id"] == 1)["frm_farm_name"]);
                    Assert.Single(Database.Instance.Query<CodeCropType>("select * from CodeCropType where cct_name = 'Oats'"));
                }
            }
        }
    }
}
