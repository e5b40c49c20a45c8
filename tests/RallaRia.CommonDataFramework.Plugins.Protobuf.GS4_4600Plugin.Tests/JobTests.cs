using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgGateway.ADAPT.PluginManager;
using NetTopologySuite.IO.Esri;
using RallaRia.CommonDataFramework.AdaptMapper.Export;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Tests
{
    /// <summary>
    /// One test per job of the plug-in, on a card the test writes. Import and export begin behind
    /// the licence check, which grants nothing.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Licence_RefusesEveryLicensedJob_AndTheAdaptHostFindsThePlugin()
        {
            using (var card = new TestCard())
            {
                var folder = Path.Combine(Path.GetTempPath(), "gs4plugins-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try
                {
                    File.Copy(typeof(Plugin).Assembly.Location, Path.Combine(folder, Path.GetFileName(typeof(Plugin).Assembly.Location)));
                    var factory = new PluginFactory(folder);
                    Assert.Contains("Welvelia-GS4_4600", factory.AvailablePlugins);
                    var adaptPlugin = factory.GetPlugin("Welvelia-GS4_4600");

                    Assert.Throws<LicenseRequiredException>(() => adaptPlugin.Initialize("not-an-application-id"));
                    adaptPlugin.Initialize(Guid.NewGuid().ToString("B"));
                    Assert.False(adaptPlugin.IsDataCardSupported(card.CardPath));
                    Assert.Throws<LicenseRequiredException>(() => adaptPlugin.Import(card.CardPath));
                    var applicationDataModel = new Exporter().Export(new ObjectModel.ObjectModel());
                    Assert.Throws<LicenseRequiredException>(() => adaptPlugin.Export(applicationDataModel, card.CardPath));

                    var plugin = new Plugin();
                    Assert.False(plugin.SupportsDatacard(card.CardPath));
                    var refusal = Assert.Throws<LicenseRequiredException>(() => plugin.Import(card.CardPath));
                    Assert.Equal(typeof(Plugin).Assembly.GetName().Name, refusal.Message);
                    Assert.Throws<LicenseRequiredException>(() => plugin.Export(new ObjectModel.ObjectModel(), card.CardPath));
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task BrowseRawCard_ListsTheLogTree_AndDecodesPositionSamples()
        {
            using (var card = new TestCard())
            {
                var plugin = new Plugin();
                var items = await plugin.GetCardModelItems(card.CardPath);

                var log = Assert.Single(items);
                Assert.Equal("Session1.jdl", log.Name);
                Assert.Equal(new[] { "ProtoSessionContext", "ValueStream", "LatLonPairStream", "LatLonStream", "StatusStream" }, log.Children.Select(c => c.Type));
                Assert.Equal(TestCard.SessionGuid, log.Children[0].Id);
                var gpsUnit = Assert.Single(log.Children[3].Children);
                Assert.Equal("7", gpsUnit.Name);

                var session = (CardModel.Models.Protobuf.ProtoSessionContext)await plugin.GetDetails(log.Children[0]);
                Assert.Equal("PCGU4DA123456", session.source_serial_number);
                var samples = (List<LatLonSample>)await plugin.GetDetails(gpsUnit);
                Assert.Equal(3, samples.Count);
                Assert.Equal(45000000000L, samples[0].LatitudeDelta);
                Assert.Equal(new long?[] { 1000, 0 }, samples.Skip(1).Select(s => s.LatitudeDelta));
                Assert.Equal(new long?[] { 0, 2000 }, samples.Skip(1).Select(s => s.LongitudeDelta));
            }
        }

        [Fact]
        public void ImportLogs_GivesOneDocumentationPerLog_WithItsPositions()
        {
            using (var card = new TestCard())
            {
                // What DataModelImporter does once the LogImport feature is licensed.
                var logFiles = new CardModelFactory().Create(card.CardPath).LogFiles;
                var documentation = Assert.Single(new DocumentationMapper().Map(logFiles, null));

                Assert.Equal(Guid.Parse(TestCard.SessionGuid), documentation.Id);
                Assert.Equal("GS4_4600", documentation.DisplayInformation.DisplayName);
                AssertPositions(Assert.Single(documentation.GetSessions()));
            }
        }

        [Fact]
        public void AdaptImport_TurnsTheCardsLogsIntoLoggedData()
        {
            using (var card = new TestCard())
            {
                // What AdaptPlugin.Import does with the card plug-in's import once it is licensed.
                var documentation = new DocumentationMapper().Map(new CardModelFactory().Create(card.CardPath).LogFiles, null);
                var applicationDataModel = new Exporter().Export(new ObjectModel.ObjectModel { Documentation = documentation });

                var loggedData = Assert.Single(applicationDataModel.Documents.LoggedData);
                Assert.Contains(loggedData.Id.UniqueIds, id => id.Id == TestCard.SessionGuid);
            }
        }

        [Fact]
        public void ImportInMemoryLog_MapsTheSessionAndItsChunk()
        {
            var dataModel = new BinaryMessageImporter().Import(
                TestCard.ToBytes(TestCard.SessionContext()), TestCard.ToBytes(TestCard.Chunk(TestCard.SessionGuid)));

            var objectModel = Assert.Single(dataModel.ObjectModels);
            var documentation = Assert.Single(((ObjectModel.ObjectModel)objectModel).Documentation);
            var session = Assert.Single(documentation.GetSessions());
            Assert.Equal("PCGU4DA123456", session.SourceSerialNumber);
            AssertPositions(session);
        }

        [Fact]
        public void ImportInMemoryLog_ANegativeFirstTimeDelta_MovesTheStartPositionOnly()
        {
            var dataModel = new BinaryMessageImporter().Import(
                TestCard.ToBytes(TestCard.SessionContext()), TestCard.ToBytes(TestCard.Chunk(TestCard.SessionGuid, -200)));

            var documentation = Assert.Single(((ObjectModel.ObjectModel)Assert.Single(dataModel.ObjectModels)).Documentation);
            var gps = Assert.Single(Assert.Single(documentation.GetSessions()).EquipmentModel.GPSUnits);
            Assert.Equal(new[] { -200, -200, 800 }, gps.Stream.DataItems.Select(i => i.SessionElapsedTime));
        }

        [Fact]
        public void ExportVarietyLocators_WritesAPolygonShapefileWithItsAttributesAndProjection()
        {
            using (var card = new TestCard())
            {
                var variety = new CropVariety { Id = Guid.NewGuid(), Name = "Hybrid 42", Crop = new Crop { Id = 11 } };
                var locator = new VarietyLocator
                {
                    Id = Guid.NewGuid(),
                    GeometryCollection = new List<Geometry> { Square() },
                    Varieties = new List<VarietyInfo> { new VarietyInfo { ShapeLookupId = 1, Variety = variety } },
                    TaggedEntity = new Field { Id = Guid.NewGuid(), Name = "North 40" }
                };
                var objectModel = new ObjectModel.ObjectModel { SetupModel = new SetupModel { VarietyLocator = new List<VarietyLocator> { locator } } };

                // What Plugin.Export does once the plug-in is licensed.
                new VarietyLocatorVarietyLocatorObjectModelExporter().Export(objectModel, card.CardPath);

                var name = locator.Id.GetHashCode().ToString("X8").ToLower();
                var folder = Path.Combine(card.CardPath, "ProductLayers");
                Assert.True(File.Exists(Path.Combine(folder, name + ".shx")));
                Assert.StartsWith("GEOGCS[\"GCS_WGS_1984\"", File.ReadAllText(Path.Combine(folder, name + ".prj")));
                var feature = Assert.Single(Shapefile.ReadAllFeatures(Path.Combine(folder, name + ".shp")));
                var polygon = (NetTopologySuite.Geometries.Polygon)((NetTopologySuite.Geometries.MultiPolygon)feature.Geometry).GetGeometryN(0);
                Assert.Equal(1, polygon.NumInteriorRings);
                Assert.Equal(new NetTopologySuite.Geometries.Envelope(-93.01, -93.0, 45.0, 45.01), polygon.EnvelopeInternal);
                Assert.Equal("Hybrid 42", feature.Attributes["PRDCT_NAME"]);
                Assert.Equal(variety.Id.ToString("B"), feature.Attributes["PRDCT_ERID"]);
                Assert.Equal(11.0, Convert.ToDouble(feature.Attributes["CROP_ID"]));
                Assert.Equal("North 40", feature.Attributes["FIELD"]);
            }
        }

        /// <summary>
        /// A 0.01 degree square with a hole, exterior ring 1.
        /// </summary>
        private static Geometry Square()
        {
            return new Geometry
            {
                Shape = new Polygon
                {
                    Exteriors = new List<MultiPoint> { new MultiPoint { Id = 1, Points = Ring(-93.01, 45.0, 0.01) } },
                    Interiors = new List<MultiPoint> { new MultiPoint { Id = 2, Points = Ring(-93.007, 45.003, 0.004) } }
                }
            };
        }

        private static List<Point> Ring(double west, double south, double size)
        {
            return new List<Point>
            {
                new Point(west, south), new Point(west, south + size), new Point(west + size, south + size),
                new Point(west + size, south), new Point(west, south)
            };
        }

        private static void AssertPositions(ObjectModel.Log.SessionContext session)
        {
            var gps = Assert.Single(session.EquipmentModel.GPSUnits);
            var items = gps.Stream.DataItems.ToList();
            Assert.Equal(3, items.Count);
            Assert.Equal(new[] { 0, 1000, 2000 }, items.Select(i => i.SessionElapsedTime));
            Assert.Equal(45.000001, items[2].Location.Point.Latitude, 9);
            Assert.Equal(-92.999998, items[2].Location.Point.Longitude, 9);
            Assert.Equal(3.0, items[2].Distance.SourceValue, 9);
            Assert.Equal("m", items[2].Distance.SourceUnitOfMeasure.DomainID);
        }
    }
}
