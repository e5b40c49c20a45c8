/*
 * Runs the "Reader" driver the way a host would, against task-data folders that Card writes. Run
 * asks FODDDescriptions for the driver by name, loads device properties, and validates the card
 * folder. It then requires exactly one file and reads that file into a HostSummaryLoader, with an
 * optional callback. The tests build sequences of stuffer, knotter and drop records and check the
 * resulting regions, sites, sensor values and totals. Other cases cover a drop for an unseen bale,
 * a task log that names an unknown device, a record missing its year, and a cancel from the
 * callback. Each card is disposed, which deletes its temp folder.
 */
using System;
using System.Linq;
using BraviTor;
using FODM.Host;
using MapShots.COM.FODM;

namespace FODM.Tests
{
    public class ReaderTests
    {
        /// <summary>
        /// Plays the host: discovers the driver, loads its device properties, validates the folder
        /// and reads the files it found.
        /// </summary>
        private static bool Run(Card card, HostSummaryLoader summaryLoader, HostCallBack callback = null)
        {
            IfoFODDDescriptions2 descriptions = new FODDDescriptions();
            IfoFODD fodd = descriptions.InstantiateFODD("Reader");
            var deviceLoader = new HostDeviceLoader();
            Assert.True(fodd.LoadDeviceProperties(deviceLoader));
            // card.Write() creates the files here, so all records must be added to the card before
            // Run is called.
            Assert.True(fodd.ValidateFolder(deviceLoader, card.Write(), null));
            // Only TSK1 should be offered; a count other than one means validation matched the
            // wrong device or no task log.
            Assert.Equal(1, deviceLoader.Device.Files.Count);
            return fodd.ReadFiles(summaryLoader, deviceLoader.Device.Files, callback);
        }

        [Fact]
        public void HostSequenceReadsBalesIntoHarvestAndStufferRegions()
        {
            using (var card = new Card())
            {
                // Bale 1 drops at 10:00:21 weighing 450000000 mg and bale 2 drops at 10:00:31
                // weighing 430000000 mg; the stuffer records fall at seconds 5, 10, 20 and 30.
                card.Stuffer(1, 5).Stuffer(1, 10).Knotter(1, 12)
                    .Stuffer(2, 20).Drop(1, 21, 450000000).Knotter(2, 25)
                    .Stuffer(3, 30).Drop(2, 31, 430000000);
                var loader = new HostSummaryLoader();

                Assert.True(Run(card, loader, new HostCallBack()));

                // Region keys join the task id, the job and crop change designators, the region
                // kind and an index, in the order the regions were created.
                Assert.Equal(new[] { "TSK1:North:Hay:Harvest:1", "TSK1:North:Hay:Stuffer:1" }, loader.Regions.Select(r => r.Key));
                var harvest = loader.Regions["TSK1:North:Hay:Harvest:1"];
                Assert.Equal(2, harvest.Sites.Count);
                // The first harvest site takes the time of bale 1's drop record; this comparison
                // holds because LocalTime makes the tests run in UTC.
                Assert.Equal(new DateTimeOffset(2024, 7, 15, 10, 0, 21, TimeSpan.Zero).ToUnixTimeSeconds(), harvest.Sites[0].UTC);
                // TimeSpent is in hours: the expected value is five seconds divided by 3600.
                Assert.Equal(5 / 3600.0, harvest.Sites[0].TimeSpent.Value, 12);
                // The reported machine time is the region's extent span divided by 3600, so Start
                // and Stop are compared as seconds.
                Assert.Equal((harvest.Region.Extent.Stop - harvest.Region.Extent.Start) / 3600, harvest.MachineUses.Single().TimeTotals.Reported.Value, 12);
                // The drop weight of 450000000 mg comes back as 450, so the sensor reports
                // kilograms.
                Assert.Equal(450, harvest.Sites[0].SensorValues["SN1:Harvest/BaleWeight"], 6);
                // BaleCount on the second site is 2, a running count of dropped bales rather than
                // a per-site 1.
                Assert.Equal(2, harvest.Sites[1].SensorValues["SN1:Harvest/BaleCount"]);
                Assert.Equal("2", harvest.Region.UserProperties["TotalBales"].Value);
                // 450 + 430 = 880, the sum of both drop weights.
                Assert.Equal(880, harvest.ContainerProductUses.Single().QuantityTotals.Reported.Value, 6);
                // One stuffer site for each of the four stuffer records.
                Assert.Equal(4, loader.Regions["TSK1:North:Hay:Stuffer:1"].Sites.Count);
                Assert.Equal("CROP:Hay", ((HostDomain)loader.Summary.Domains["32:North:Hay"]).CropKey);
                Assert.Equal(new[] { "COM:Hay" }, ((HostCrop)loader.Summary.Crops["CROP:Hay"]).CommodityKeys);
                Assert.Equal("SN1", loader.DeviceProperties["SerialNumber"].Value);
            }
        }

        [Fact]
        public void DropRecordsJoinOnlyABaleAlreadySeen()
        {
            using (var card = new Card())
            {
                // A drop for bale 4, never seen, is discarded; a record for bale 5 with change
                // designators is no drop, so the first drop of bale 5 stays.
                card.Stuffer(5, 1).Knotter(5, 2).Stuffer(6, 3).Knotter(6, 4)
                    .Drop(4, 5, 100000000).Drop(5, 6, 300000000).Record(5, 7, true, "004B", 200000000);
                var loader = new HostSummaryLoader();

                Assert.True(Run(card, loader));

                Assert.Equal(2, loader.Regions.Count);
                var harvest = loader.Regions.First();
                // Bale 6 never drops, bale 4's drop is discarded, and the record at second 7 is
                // not a drop, so only bale 5's 300000000 mg drop makes a site, with a total of
                // 300.
                Assert.Single(harvest.Sites);
                Assert.Equal("300", harvest.Region.UserProperties["TotalQty"].Value);
            }
        }

        [Fact]
        public void TaskLogNamingADeviceNotInTheDeviceFileIsNotOffered()
        {
            // DVC1.xml declares only DVC-1, so a task log naming DVC-2 points at no known device.
            using (var card = new Card { DeviceRef = "DVC-2" })
            {
                card.Stuffer(1, 5).Knotter(1, 12).Drop(1, 21, 450000000);
                IfoFODDDescriptions2 descriptions = new FODDDescriptions();
                var deviceLoader = new HostDeviceLoader();

                // Validation still succeeds, but the folder offers no file to read.
                Assert.True(descriptions.InstantiateFODD("Reader").ValidateFolder(deviceLoader, card.Write(), null));
                Assert.Empty(deviceLoader.Device.Files);
            }
        }

        [Fact]
        public void RecordWithoutItsDateFailsTheRead()
        {
            using (var card = new Card())
            {
                // Passing null for E20D leaves the year out of the second record.
                card.Stuffer(1, 5).Record(1, 6, true, "E207", 30, "E20D", null);
                var loader = new HostSummaryLoader();

                Assert.False(Run(card, loader));
                // A failed read is expected to leave the loader with no regions.
                Assert.Equal(0, loader.Regions.Count);
            }
        }

        [Fact]
        public void CancelInTheCallbackStopsTheRead()
        {
            using (var card = new Card())
            {
                card.Stuffer(1, 5).Stuffer(1, 10).Knotter(1, 12).Stuffer(2, 20).Drop(1, 21, 450000000);
                var loader = new HostSummaryLoader();
                // With CancelAfter set to 7, the test expects eight progress calls, no end
                // notification, and fewer sites than a full read would load.
                var callback = new HostCallBack { CancelAfter = 7 };

                Assert.False(Run(card, loader, callback));

                Assert.Equal(8, callback.ProgressCalls);
                Assert.Equal(0, callback.Ended);
                Assert.True(loader.SiteCount < 4);
            }
        }
    }
}
