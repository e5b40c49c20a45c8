using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Brimeto.Ag.FarmModel.Guidance;
using CyleTo2;
using Point = Brimeto.Ag.FarmModel.Spatial.Point;

namespace Brimeto.Ag.FarmModel.IXRAREX.Tests
{
    public class ReaderTests
    {
        internal static string Id(int n) => new Guid(n, 0, 0, new byte[8]).ToString("D").ToUpperInvariant();

        internal static CNHV2SpatialPolygon Ring(CNHV2PolygonType type, params double[] latLon)
        {
            var polygon = new CNHV2SpatialPolygon { Type = type };
            for (var i = 0; i < latLon.Length; i += 2)
            {
                polygon.SpatialPointCollection.Add(new CNHV2SpatialPoint { Latitude = latLon[i], Longitude = latLon[i + 1] });
            }

            return polygon;
        }

        /// <summary>A card with one grower, farm and field; the field holds what each test adds.</summary>
        private static (CNHV2Card Card, CNHV2Farm Farm, CNHV2Field Field) NewCard()
        {
            var card = new CNHV2Card();
            card.GrowerCollection.Add(new CNHV2Grower { SUID = Id(1), Name = "Smith" });
            card.TagCollection.Add(new CNHV2Tag { SUID = Id(2), Name = "Spring" });
            card.MarkerCollection.Add(new CNHV2Marker { SUID = Id(3), Name = "Rock", IsLatched = true });
            card.ProductCollection.Add(new CNHV2Product { SUID = Id(4), Name = "UAN", Form = CNHV2ProductForm.CNHV2ProductFormLiquid, Usage = CNHV2ProductUsage.cnhv2puFertilizer });
            var farm = new CNHV2Farm { SUID = Id(5), Name = "Home", GrowerSUID = Id(1), GrowerName = "Smith" };
            var field = new CNHV2Field { SUID = Id(6), Name = "North" };
            farm.FieldCollection.Add(field);
            card.FarmCollection.Add(farm);
            return (card, farm, field);
        }

        /// <summary>Keeps the card in a card folder, opens it behind the licence and reads the file into a Summary.</summary>
        private static Summary Read(TempFolder folder, CNHV2Card model, Func<IXRAREXCard, IXRAREXFile> file, Action<IXRAREXFolderReader> setup = null)
        {
            var cardFolder = Path.Combine(folder.Path, "card.cn1");
            CNHV2CardFile.Save(model, cardFolder);
            var card = new BehindLicence.Card(cardFolder);
            card.OpenCard();
            var entry = file(card);
            card.CloseCard();

            var reader = new IXRAREXFolderReader { Card = card };
            reader.UserSettings.DefaultLocalTime = TimeZoneInfo.Utc;
            reader.Files.Add(entry);
            setup?.Invoke(reader);
            var summary = new Summary();
            Assert.True(reader.ReadFiles(summary));
            return summary;
        }

        [Fact]
        public void LicensedFactoryRefusesTheKeysTheCodePasses()
        {
            using var folder = new TempFolder();
            Directory.CreateDirectory(Path.Combine(folder.Path, "card.cn1", "shared"));

            var read = Assert.Throws<COMException>(() => new IXRAREXReader().ValidateFolder(folder.Path));
            Assert.Equal(CNHV2ClassFactory.CLASS_E_NOTLICENSED, read.HResult);
            var write = Assert.Throws<COMException>(() => new IXRAREXWriter().WriteFiles(new Summary(), Path.Combine(folder.Path, "out")));
            Assert.Equal(CNHV2ClassFactory.CLASS_E_NOTLICENSED, write.HResult);
        }

        [Fact]
        public void FieldReadsWithBoundaryGuidanceAndLandmarks()
        {
            using var folder = new TempFolder();
            var (model, farm, field) = NewCard();
            var boundary = field.Boundary.BoundaryPolygonCollection;
            boundary.Add(new CNHV2BoundaryPolygon { SpatialPolygon = Ring(CNHV2PolygonType.CNHV2PolygonTypeBoundary, 0, 0, 0, 10, 10, 10, 10, 0, 0, 0) });
            // A General ring inside the boundary is its hole; one outside every boundary is dropped.
            boundary.Add(new CNHV2BoundaryPolygon { SpatialPolygon = Ring(CNHV2PolygonType.CNHV2PolygonTypeGeneral, 4, 4, 4, 6, 6, 6, 4, 4) });
            boundary.Add(new CNHV2BoundaryPolygon { SpatialPolygon = Ring(CNHV2PolygonType.CNHV2PolygonTypeGeneral, 20, 20, 20, 22, 22, 22, 20, 20) });
            var line = new CNHV2Guidance { SUID = Id(7), Name = "AB 1", SwathGroup = Id(8), SwathType = CNHV2SwathType.CNHV2SwathTypeABLine, SwathWidth = 12 };
            line.SpatialPointCollection.Add(new CNHV2SpatialPoint { Latitude = 1, Longitude = 2 });
            line.SpatialPointCollection.Add(new CNHV2SpatialPoint { Latitude = 3, Longitude = 4 });
            field.GuidanceCollection.Add(line);
            field.ObstacleCollection.Add(new CNHV2Obstacle { Name = "Pole", ObstacleSubType = CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeFlags, SpatialPolygon = Ring(CNHV2PolygonType.CNHV2PolygonTypeStrip, 5, 5) });

            using var summary = Read(folder, model, card => new IXRAREXFieldFile(card, farm, field));

            var read = summary.Fields.Single();
            Assert.Equal("North", read.Name);
            Assert.Equal("Smith", read.Farm.Client.Name);
            Assert.Equal(2, read.Boundary.Single().Count);
            var ab = (ABLine)read.GuidanceGroups.Single().Patterns.Single();
            // The component's point collections count from one, so A and B are the first two points.
            Assert.Equal(1, ab.A.Latitude);
            Assert.Equal(4, ab.B.Longitude);
            var pole = read.Landmarks.Single();
            Assert.Equal(LandmarkType.FieldReferencePoint, pole.Type);
            Assert.IsType<Point>(pole.Geometry);
            // Tags and markers of the card come along with every read.
            Assert.Equal("Spring", summary.Tags.Single().Name);
            Assert.True(summary.Markers.Single().IsLatched);
        }

        [Fact]
        public void PrescriptionReadsIntoAWorkOrderWithOneRatePerPolygon()
        {
            using var folder = new TempFolder();
            var (model, farm, field) = NewCard();
            var rx = new CNHV2Prescription { SUID = Id(9), Name = "Spring N", ProductSUID = Id(4), ProductForm = CNHV2ProductForm.CNHV2ProductFormLiquid, DefaultApplicationRate = 90, PrescriptionType = CNHV2PrescriptionType.Polygon };
            rx.SpatialPolygonCollection.Add(Ring(CNHV2PolygonType.CNHV2PolygonTypeBoundary, 0, 0, 0, 1, 1, 1, 0, 0));
            rx.SpatialPolygonCollection.Add(Ring(CNHV2PolygonType.CNHV2PolygonTypeBoundary, 1, 0, 1, 1, 2, 1, 1, 0));
            rx.AttributeCollection.Add(new CNHV2RxAttribute { Value = 80, IsValid = true });
            // A rate that is not finite reads as 0.
            rx.AttributeCollection.Add(new CNHV2RxAttribute { Value = double.NaN, IsValid = true });
            field.PrescriptionCollection.Add(rx);

            using var summary = Read(folder, model, card => new IXRAREXRxFile(card, farm, field, rx));

            var map = summary.WorkOrders.Single().RxMap;
            Assert.Equal("North", map.Field.Name);
            var channel = map.Channels.Single();
            Assert.Equal("UAN", channel.Product.Name);
            Assert.IsType<Fertilizer>(channel.Product);
            Assert.Equal(Units.L_HA, channel.Units);
            Assert.Equal(new[] { 80d, 0d }, map.Polygons.Select(p => p.Values.Single()));
        }

        /// <summary>A harvest task declared as "Other" whose datasets log grain harvest.</summary>
        private static CNHV2Task HarvestTask()
        {
            var task = new CNHV2Task
            {
                SUID = Id(10), Name = "Harvest 1", OperationName = "Harvest", OperationType = CNHV2OperationType.CNHV2OperationTypeOther,
                CropID = 1, AreaSummary = 25000, InWorkTime = 500, OutOfWorkTime = 100, HasSpatialData = true,
                TaskStartTime = new DateTime(2024, 5, 1, 10, 0, 0), OperatorSUID = Id(11), OperatorName = "Ann",
                FieldNotes = new CNHV2FieldNotes { SkyCondition = CNHV2SkyCondition.CNHV2SC_Sunny, WindSpeed = 5000, Note1 = "dry spell" }
            };
            var yield = new CNHV2Dataset { ID = 1, Type = CNHV2DatasetType.CNHV2DT_YieldMonitoring };
            // A user total of 0 counts as missing, so the monitor's total is the one reported.
            yield.PropertyCollection.Add(new CNHV2Property { Type = CNHV2PropertyType.CNHV2P_HarvestTotalUser, Value = 0d });
            yield.PropertyCollection.Add(new CNHV2Property { Type = CNHV2PropertyType.CNHV2P_HarvestTotalMonitor, Value = 1234d });
            for (uint i = 1; i <= 3; i++)
            {
                var sample = new CNHV2DatasetSample
                {
                    ID = i, Latitude = 40 + i * 0.0001, Longitude = -90, Timestamp = task.TaskStartTime.AddSeconds(i), SamplingInterval = 1, Distance = 2, Width = 9,
                    // A fix still initialising gives no sample.
                    GPSFixStatus = i == 3 ? CNHV2GPSFixStatus.CNHV2GFS_Init : CNHV2GPSFixStatus.CNHV2GFS_FixedRTK, WorkStatus = CNHV2WorkStatusType.CNHV2WS_Working
                };
                sample.AttributeCollection.Add(new CNHV2Attribute { Type = CNHV2AttributeType.CNHV2A_GrainMoisture, Value = 15.5 });
                sample.AttributeCollection.Add(new CNHV2Attribute { Type = CNHV2AttributeType.CNHV2A_YieldMonitor, Value = 2.5 });
                yield.DatasetSampleCollection.Add(sample);
            }

            task.DatasetCollection.Add(yield);
            return task;
        }

        [Fact]
        public void TaskReadsIntoASessionWithSamples()
        {
            using var folder = new TempFolder();
            var (model, farm, field) = NewCard();
            var task = HarvestTask();
            field.TaskCollection.Add(task);

            using var summary = Read(folder, model, card => new IXRAREXTaskFile(card, farm, field, task));

            var read = summary.Tasks.Single();
            Assert.Equal(TaskType.Harvest, read.Type);
            Assert.Equal("Corn", read.Crop.Name);
            var session = read.Sessions.Single();
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc), session.StartUTC);
            Assert.Equal(TimeSpan.FromSeconds(600), session.Duration);
            Assert.Equal(2.5, session.AreaHectares.Reported);
            Assert.Equal("Ann", session.Operators.Single().Operator.Name);
            Assert.Equal(1234, session.Products.Single().QuantityTotals.Reported);
            Assert.Equal(SkyCondition.SUNNY, session.Conditions.SkyCondition);
            Assert.Equal(18000, session.Conditions.WindSpeedKPH);
            Assert.Contains("dry spell", session.Conditions.OtherNotes);
            var samples = session.DataSets.Single().Samples.ToList();
            Assert.Equal(2, samples.Count);
            var moisture = samples[0].SampleValues.Single(v => v.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.GrainMoisture);
            Assert.Equal(15.5, moisture.SensorUseValue.Value);
            var quality = samples[0].SampleValues.Single(v => v.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.GpsQuality);
            Assert.Equal((int)GPSQuality.FixedRTK, quality.SensorUseValue.Value);
        }

        [Fact]
        public void WeatherStationFileBesideTheCardAddsAWeatherSession()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                using var folder = new TempFolder();
                var (model, farm, field) = NewCard();
                var task = HarvestTask();
                field.TaskCollection.Add(task);
                var station = Path.Combine(folder.Path, "WeatherStation");
                Directory.CreateDirectory(station);
                // Metric files give wind speed in km/h, stored in m/s.
                File.WriteAllLines(Path.Combine(station, task.SUID + "_MET.csv"), new[]
                {
                    "Grower,Farm,Field,Task,Time Stamp,GPS Latitude,GPS Longitude,Wind Speed,Air Humidity",
                    "Smith,Home,North,Harvest 1,2024/05/01-10:00:01,40.1,-90.1,36,50",
                    "Smith,Home,North,Harvest 1,2024/05/01-10:00:02,40.1,-90.1,72,70",
                });

                using var summary = Read(folder, model, card => new IXRAREXTaskFile(card, farm, field, task),
                    reader => ((IXRAREXReaderSettings)reader.UserSettings).EnableWeatherStationImport = true);

                var weather = summary.Tasks.Single(t => t.Key.StartsWith("weather:")).Sessions.Single();
                Assert.Equal(2, weather.DataSets.Single().Samples.Count);
                Assert.Equal(54, weather.Conditions.WindSpeedKPH, 1);
                Assert.Equal(72, weather.Conditions.WindGustSpeedKPH, 1);
                Assert.Equal(60, weather.Conditions.Humidity, 6);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void CardEntriesAreListedOnlyWhenWorthImporting()
        {
            var field = new CNHV2Field();
            field.Boundary.BoundaryPolygonCollection.Add(new CNHV2BoundaryPolygon { SpatialPolygon = Ring(CNHV2PolygonType.CNHV2PolygonTypeBoundary, 0, 0, 0, 1, 1, 1) });
            Assert.False(IXRAREXFieldFile.IsInteresting(field));
            field.ObstacleCollection.Add(new CNHV2Obstacle { SpatialPolygon = Ring(CNHV2PolygonType.CNHV2PolygonTypeStrip, 0, 0) });
            Assert.True(IXRAREXFieldFile.IsInteresting(field));
            field.ObstacleCollection.Clear();
            field.Boundary.BoundaryPolygonCollection.Single().SpatialPolygon.SpatialPointCollection.Add(new CNHV2SpatialPoint());
            Assert.True(IXRAREXFieldFile.IsInteresting(field));

            Assert.False(IXRAREXRxFile.IsInteresting(new CNHV2Prescription { SUID = " " }));

            var task = new CNHV2Task { AreaSummary = 99.9 };
            Assert.False(IXRAREXTaskFile.IsInteresting(task));
            task.DatasetCollection.Add(new CNHV2Dataset { Type = CNHV2DatasetType.CNHV2DT_IdleEventLog });
            Assert.True(IXRAREXTaskFile.IsInteresting(task));
            Assert.True(IXRAREXTaskFile.IsInteresting(new CNHV2Task { AreaSummary = 100 }));
        }

        [Fact]
        public void VaultImportListsEveryCardBelowTheFolderAndOtherFoldersNeedACard()
        {
            using var folder = new TempFolder();
            Directory.CreateDirectory(Path.Combine(folder.Path, "a", "one.cn1"));
            Directory.CreateDirectory(Path.Combine(folder.Path, "b", "c", "two.cn1"));

            var vault = new IXRAREXReader { Context = "Vault Import" }.ValidateFolder(folder.Path);
            Assert.Equal(new[] { "crd:one.cn1", "crd:two.cn1" }, vault.Files.Select(f => ((IXRAREXFile)f).Key).OrderBy(k => k));

            var refused = Assert.Throws<InvalidOperationException>(() => new IXRAREXReader().ValidateFolder(folder.Path));
            Assert.Equal("Invalid card. Unable to locate a CN1 directory.", refused.Message);
        }

        [Fact]
        public void TankMixIngredientsArePercentagesOfTheMixTotalUnlessItIsAFormula()
        {
            using var folder = new TempFolder();
            var (model, farm, field) = NewCard();
            var water = new CNHV2Product { SUID = Id(20), Name = "Water", Usage = CNHV2ProductUsage.cnhv2puCarrier };
            var mix = new CNHV2Product { SUID = Id(21), Name = "Mix", IsMix = true, MixTotalAmount = 200 };
            mix.ProductMixComponentCollection.Add(new CNHV2ProductComp { SUID = Id(4), Amount = 25 });
            mix.ProductMixComponentCollection.Add(new CNHV2ProductComp { SUID = Id(20), Amount = 75 });
            model.ProductCollection.Add(water);
            model.ProductCollection.Add(mix);
            var cardFolder = Path.Combine(folder.Path, "card.cn1");
            CNHV2CardFile.Save(model, cardFolder);
            var card = new BehindLicence.Card(cardFolder);
            card.OpenCard();
            using var summary = new Summary();

            var tankMix = (TankMix)summary.GetOrAddProduct(card.GetProduct(Id(21)), null, card);
            Assert.Equal("Water", tankMix.Carrier.Name);
            Assert.Equal(50, tankMix.Ingredients.Single().Quantity);
            mix.IsFormula = true;
            var formula = (TankMix)new Summary().GetOrAddProduct(mix, null, card);
            Assert.Equal(25, formula.Ingredients.Single().Quantity);
        }
    }
}
