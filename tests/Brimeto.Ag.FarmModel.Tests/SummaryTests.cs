/*
 * Tests fill a Summary, its sessions and data sets the way a reader does, then check what
 * FinalizeSummary and related utilities derive. That covers totals, the task type, the session
 * end, sensor statistics, and which sessions and tasks are dropped. AddSession builds the shared
 * input: one area value and one applied-rate value per sample, spaced a fixed step apart from
 * Start. Further tests check harvest totals from HarvestUtilities, a sensor's default name, a WKB
 * round trip of a multipolygon with a hole, and raster grid sizing from PolygonUtilities.
 */
using System;
using System.Linq;
using Brimeto.Ag.FarmModel.Rasterization;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.Spatial.Utilities;

namespace Brimeto.Ag.FarmModel.Tests
{
    /// <summary>
    /// Fills a Summary the way a reader does and checks what FinalizeSummary derives from the samples.
    /// </summary>
    public class SummaryTests
    {
        /// <summary>
        /// A fixed UTC start lets end times and durations be asserted exactly.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// A session whose samples each cover areaPerSample m² and apply rate L/m² of product, one
        /// every step from the session start.
        /// </summary>
        private static Session AddSession(Task task, TimeSpan length, int samples, double areaPerSample, TimeSpan step,
            Product product, double rate)
        {
            // EndUTC starts as the logged length; in the first test FinalizeSummary moves it to
            // the last sample's time.
            var session = new Session(task.Key + "-session") { StartUTC = Start, EndUTC = Start + length };
            var areaUse = new SensorUse { Sensor = Sensor.CreateSensor("area", SensorType.Area) };
            // Rate values carry their product and are in L/m², while area values carry no product.
            var rateUse = new SensorUse { Sensor = Sensor.CreateSensor("rate", SensorType.AppliedRate, Units.L_m2) };
            var dataset = new DataSet(task.Key + "-data");
            using (var builder = dataset.Samples.Open())
            {
                for (int i = 0; i < samples; i++)
                {
                    // Sample i is created at Start + i × step and sits 1e-5° further north.
                    var sample = new SampleBuilder { CreatedUTC = Start + TimeSpan.FromTicks(step.Ticks * i), Geometry = new Point(-93.6, 42.0 + i * 1e-5) };
                    sample.SampleValues.Add(new SampleValueBuilder { SensorUseValue = new SensorUseValueBuilder { SensorUse = areaUse, Value = areaPerSample } });
                    sample.SampleValues.Add(new SampleValueBuilder { Product = product, SensorUseValue = new SensorUseValueBuilder { SensorUse = rateUse, Value = rate } });
                    builder.Add(sample);
                }
            }
            session.DataSets.Add(dataset);
            // This is the one vehicle use for FinalizeSummary to total area and time into.
            session.Vehicles.Add(new VehicleUse());
            task.Sessions.Add(session);
            return session;
        }

        [Fact]
        public void FinalizeSummaryTotalsSessionsAndSetsTheTaskType()
        {
            using (var summary = new Summary())
            {
                var liquid = new Product("liquid") { Form = ProductForm.Liquid };
                var task = new Task("spray");
                summary.Tasks.Add(task);
                // 20 samples of 400 m² at 0.002 L/m², two minutes apart, in a session logged as 30 minutes.
                var session = AddSession(task, TimeSpan.FromMinutes(30), 20, 400, TimeSpan.FromMinutes(2), liquid, 0.002);

                // Area is 20 × 400 m² = 8000 m², or 0.8 ha, and quantity is 8000 m² × 0.002 L/m² =
                // 16 L.
                summary.FinalizeSummary();

                // The task type was unset, and for this liquid applied-rate session it becomes
                // Spraying.
                Assert.Equal(TaskType.Spraying, task.Type);
                Assert.Equal(0.8, session.AreaHectares.Estimated, 9);
                var use = Assert.Single(session.Products);
                Assert.Same(liquid, use.Product);
                Assert.Equal(16, use.QuantityTotals.Estimated, 9);
                Assert.Equal(0.8, use.AreaTotals.Estimated, 9);
                // The last sample is at 19 × 2 = 38 minutes, past the 30 logged, so the end moves
                // out to it.
                Assert.Equal(Start.AddMinutes(38), session.EndUTC);
                Assert.Equal(0.8, session.Vehicles[0].AreaTotals.Estimated, 9);
                // Vehicle time is those 38 minutes in seconds, 2280.
                Assert.Equal(2280, session.Vehicles[0].TimeTotals.Estimated);
                // Sensor uses are collected on the data set in the order their values first
                // appear.
                Assert.Equal(new[] { "area", "rate" }, session.DataSets[0].SensorUses.Select(u => u.Sensor.Key));
                // Every rate sample is 0.002, so the per-product average is 0.002 too.
                Assert.Equal(0.002, session.DataSets[0].SensorUses[1].ProductStats[liquid].Avg, 12);
            }
        }

        [Fact]
        public void AverageMoistureLeavesOutMassLoggedWithoutMoisture()
        {
            var massUse = new SensorUse { Sensor = Sensor.CreateSensor("mass", SensorType.Mass) };
            var moistureUse = new SensorUse { Sensor = Sensor.CreateSensor("moisture", SensorType.GrainMoisture) };
            var session = new Session("harvest");
            var dataset = new DataSet("harvest-data");
            using (var builder = dataset.Samples.Open())
            {
                // 100 kg at 20 % and 300 kg at 10 %, then 400 kg with no moisture reading.
                foreach (var (mass, moisture, i) in new[] { (100.0, (double?)20, 0), (300.0, 10, 1), (400.0, null, 2) })
                {
                    var sample = new SampleBuilder { CreatedUTC = Start.AddSeconds(i), Geometry = new Point(-93.6, 42.0 + i * 1e-5) };
                    sample.SampleValues.Add(new SampleValueBuilder { SensorUseValue = new SensorUseValueBuilder { SensorUse = massUse, Value = mass } });
                    if (moisture != null)
                        sample.SampleValues.Add(new SampleValueBuilder { SensorUseValue = new SensorUseValueBuilder { SensorUse = moistureUse, Value = moisture.Value } });
                    builder.Add(sample);
                }
            }
            session.DataSets.Add(dataset);

            var totals = HarvestUtilities.CalculateTotals(session, 15);

            // Wet mass adds up every sample, 100 + 300 + 400 = 800 kg, the one without moisture
            // included.
            Assert.Equal(800, totals.WetMass.Value, 9);
            // Moisture is weighted by mass over the samples that have it: (100 × 20 + 300 × 10) /
            // 400 = 12.5. Counting the 400 kg would give 6.25.
            Assert.Equal(12.5, totals.AverageMoisture.Value, 9);
        }

        [Fact]
        public void SpacingVariationSensorTakesItsReadingName()
        {
            Assert.Equal("Spacing Variation", Sensor.CreateSensor("spacing", SensorType.SpacingVariation).Name);
        }

        [Fact]
        public void MultiPolygonWithAHoleReadsBackEveryRing()
        {
            // Each ring repeats its first point last, and Ring(2, 2, 1) lies inside Ring(0, 0, 10)
            // as its hole.
            Line Ring(double x, double y, double size) => new Line { new Point(x, y), new Point(x + size, y), new Point(x + size, y + size), new Point(x, y) };
            var field = new MultiPolygon { new Polygon { Ring(0, 0, 10), Ring(2, 2, 1) }, new Polygon { Ring(20, 0, 5) } };

            // The multipolygon is written to WKB bytes and parsed back.
            var read = Assert.IsType<MultiPolygon>(WKBUtilities.ParseGeometryByteArray(WKBUtilities.ToByteArray(field)));

            // The first polygon keeps its outer ring and hole, and the second its one ring.
            Assert.Equal(new[] { 2, 1 }, read.Select(p => p.Count));
            // The hole's first point, x = 2, shows the rings keep their order.
            Assert.Equal(2, read[0][1][0].Longitude);
            Assert.Equal(20, read[1][0][0].Longitude);
        }

        [Fact]
        public void RasterSettingsKeepTheCellLimitAndAtLeastOneCellPerSide()
        {
            // About 830 m by 1110 m: the calculated grid of about 4.6 m cells breaks a 100-cell
            // limit, so cells of about 96 m are used instead.
            PolygonUtilities.GetRasterSettings(new Rectangle(-93.0, 42.0, -92.99, 42.01), new RasterizationSetup { MaxTotalCells = 100 },
                out int numRows, out int numCols, out double rowSize, out double colSize);
            // At latitude 42, 830 × 1110 / 100 is about 9200 m² per cell, roughly 96 m square.
            // 1110 / 96 ≈ 11.6 gives 12 rows, and 830 / 96 ≈ 8.6 gives 9 columns.
            Assert.Equal(12, numRows);
            Assert.Equal(9, numCols);

            // About 830 m by 1 m: the short side is under one cell.
            PolygonUtilities.GetRasterSettings(new Rectangle(-93.0, 42.0, -92.99, 42.00001), new RasterizationSetup(),
                out numRows, out numCols, out rowSize, out colSize);
            // The 1 m side still gets one row, and its size is the full 0.00001° height, so sizes
            // are in degrees.
            Assert.Equal(1, numRows);
            Assert.Equal(0.00001, rowSize, 9);
        }

        [Fact]
        public void FinalizeSummaryDropsOnlySessionsShortSmallAndSparseAtOnceAndTheirEmptyTasks()
        {
            using (var summary = new Summary())
            {
                // Both sessions use 1 m² samples one second apart, so they differ only in sample
                // count, 9 against 12.
                var liquid = new Product("liquid") { Form = ProductForm.Liquid };
                var sparse = new Task("sparse");
                var kept = new Task("kept") { Type = TaskType.Planting };
                summary.Tasks.Add(sparse);
                summary.Tasks.Add(kept);
                // Both sessions last 5 minutes and cover 9 or 12 m²; only the one with 9 samples is too sparse.
                AddSession(sparse, TimeSpan.FromMinutes(5), 9, 1, TimeSpan.FromSeconds(1), liquid, 0.002);
                AddSession(kept, TimeSpan.FromMinutes(5), 12, 1, TimeSpan.FromSeconds(1), liquid, 0.002);

                // The sparse session is removed, and its task with it once that task has no
                // sessions left.
                summary.FinalizeSummary();

                // Only kept remains, with its one session.
                Assert.Same(kept, Assert.Single(summary.Tasks));
                Assert.Single(kept.Sessions);
                // A type the reader set is kept as it is.
                Assert.Equal(TaskType.Planting, kept.Type);
            }
        }
    }
}
