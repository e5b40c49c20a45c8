/*
 * Round-trip tests between the farm-model Summary and an ADAPT application data model. MakeSummary
 * builds a small summary: one client, farm and field with a boundary, plus a crop, an operator and
 * a spraying task with one session. AdaptWriter.WriteSummary turns that summary into an ADAPT
 * model. Each test then either checks the written catalog, documents and reference layers
 * directly, or maps them into a fresh Summary through AdaptResources and AdaptLogFile. Product
 * tests add chemicals, fertilizers, tank mixes or seeds before writing, and one test passes the
 * written model through the card Importer. Every test builds its own summary, so the tests share
 * no state.
 */
using System;
using System.IO;
using System.Linq;
using Brimeto.Ag.FarmModel;
using Brimeto.Ag.FarmModel.ADAPT;
using Brimeto.Ag.FarmModel.Spatial;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using Importer = RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers.Importer;

namespace Brimeto.Ag.FarmModel.ADAPT.Tests
{
    public class AdaptTests
    {
        /// <summary>
        /// Builds a fresh Summary for each call, so tests can add to it freely. The boundary ring
        /// lists four points and repeats the first one to close a triangle. Point takes longitude
        /// first, so the third point (-92.99, 42.01) has latitude 42.01. The task's one session
        /// runs from 08:00 to 09:00 UTC.
        /// </summary>
        private static Summary MakeSummary()
        {
            var summary = new Summary();
            var client = new Client("c1") { Name = "Grower A" };
            var farm = new Farm("f1") { Name = "Home Farm", Client = client };
            var ring = new Line(new[] { new Point(-93.0, 42.0), new Point(-92.99, 42.0), new Point(-92.99, 42.01), new Point(-93.0, 42.0) });
            var field = new Field("fd1") { Name = "North 40", Farm = farm, Boundary = new MultiPolygon { new Polygon { ring } } };
            summary.Clients.Add(client);
            summary.Farms.Add(farm);
            summary.Fields.Add(field);
            summary.Crops.Add(new Crop("corn") { Name = "Corn", MasterCrop = MasterCrop.Corn });
            summary.Operators.Add(new Operator("o1") { Name = "Pat" });
            var task = new Task("t1") { Name = "Spraying", Field = field, Type = TaskType.Spraying };
            task.Sessions.Add(new Session("s1") { Name = "Morning", StartUTC = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), EndUTC = new DateTime(2024, 5, 1, 9, 0, 0, DateTimeKind.Utc) });
            summary.Tasks.Add(task);
            return summary;
        }

        [Fact]
        public void WriteSummaryBuildsTheCatalog()
        {
            var model = new AdaptWriter().WriteSummary(MakeSummary());

            var grower = model.Catalog.Growers.Single();
            Assert.Equal("Grower A", grower.Name);
            var farm = model.Catalog.Farms.Single();
            // The farm refers to its grower by the grower's ReferenceId rather than by object.
            Assert.Equal(grower.Id.ReferenceId, farm.GrowerId);
            var field = model.Catalog.Fields.Single();
            // The field's name is written into Description, not into a Name property.
            Assert.Equal("North 40", field.Description);
            Assert.Equal(farm.Id.ReferenceId, field.FarmId);
            Assert.Equal(field.Id.ReferenceId, model.Catalog.FieldBoundaries.Single().FieldId);
            Assert.Equal("Corn", model.Catalog.Crops.Single().Name);
            // The one Operator in the summary is written as a single Person in the catalog.
            Assert.Single(model.Catalog.Persons);
        }

        [Fact]
        public void ModelIsMappedIntoASummary()
        {
            var source = MakeSummary();
            var model = new AdaptWriter().WriteSummary(source);

            // The mapping calls run in reference order: clients, then farms, then field data, with
            // the logged data read last. The Assert.Same checks below show that later steps reuse
            // objects that earlier steps put into the summary.
            var summary = new Summary();
            AdaptResources.MapClients(model.Catalog.Growers, summary);
            AdaptResources.MapFarms(model.Catalog, summary);
            AdaptResources.MapFieldData(model.Catalog.FieldBoundaries, model.Catalog, summary);
            AdaptResources.MapCrops(model.Catalog.Crops, summary);
            AdaptResources.MapOperators(model.Catalog.Persons, summary);
            var logFile = new AdaptLogFile(model, model.Documents.LoggedData);
            logFile.Read(summary);

            var client = summary.Clients.Single();
            // The client's Guid survives the trip through ADAPT.
            Assert.Equal(source.Clients.Single().Guid, client.Guid);
            Assert.Same(client, summary.Farms.Single().Client);
            var field = summary.Fields.Single();
            Assert.Equal("North 40", field.Name);
            Assert.Equal("Home Farm", field.Farm.Name);
            // Index 2 is the ring's third point, (-92.99, 42.01). The 9-digit precision allows for
            // rounding in the coordinate conversion.
            Assert.Equal(42.01, field.Boundary.Single().Single()[2].Latitude, 9);
            Assert.Equal("Corn", summary.Crops.Single().Name);
            Assert.Equal("Pat", summary.Operators.Single().Name);
            var task = summary.Tasks.Single();
            // The task key joins the client, farm and field names with slashes.
            Assert.Equal("Grower A/Home Farm/North 40", task.Key);
            Assert.Same(field, task.Field);
            // The session name gets its start and end times appended as "yyyy-MM-dd HH:mm", joined
            // by " -- ". Here that is 08:00 to 09:00 UTC on the session's day.
            Assert.Equal("Morning 2024-05-01 08:00 -- 2024-05-01 09:00", task.Sessions.Single().Name);
        }

        [Fact]
        public void LoggedSensorDataUsesADeviceConfigurationInTheCatalog()
        {
            var summary = MakeSummary();
            // The data set holds one sample at the field's first corner, with one mass value of
            // 100.
            var massUse = new SensorUse { Sensor = Sensor.CreateSensor("mass", SensorType.Mass) };
            var dataSet = new DataSet("d1") { SensorUses = { massUse } };
            using (var builder = dataSet.Samples.Open())
            {
                var sample = new SampleBuilder { CreatedUTC = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc), Geometry = new Point(-93.0, 42.0) };
                sample.SampleValues.Add(new SampleValueBuilder { SensorUseValue = new SensorUseValueBuilder { SensorUse = massUse, Value = 100 } });
                builder.Add(sample);
            }
            summary.Tasks.Single().Sessions.Single().DataSets.Add(dataSet);

            var model = new AdaptWriter().WriteSummary(summary);

            // GetDeviceElementUses(0) gives the uses at depth 0. The test follows one use to its
            // DeviceElementConfiguration in the catalog, and from there to a DeviceElement, which
            // must also be in the catalog.
            var use = model.Documents.LoggedData.Single().OperationData.Single().GetDeviceElementUses(0).Single();
            var config = model.Catalog.DeviceElementConfigurations.Single(c => c.Id.ReferenceId == use.DeviceConfigurationId);
            Assert.Contains(model.Catalog.DeviceElements, e => e.Id.ReferenceId == config.DeviceElementId);
        }

        [Fact]
        public void WrittenProductsMapIntoTheCardModelWithTheirTypes()
        {
            // As the card plug-in's export joins them: the written model is mapped into the card's
            // object model, which holds a type for every chemical and fertilizer.
            var summary = MakeSummary();
            summary.Products.Add(new Chemical("ch1") { Name = "Weed Off", Form = ProductForm.Liquid, Type = ChemicalType.Herbicide });
            summary.Products.Add(new Fertilizer("fe1") { Name = "UAN 28", Form = ProductForm.Liquid });

            // The card Importer maps the whole written model, and the test keeps only its
            // products.
            var products = new Importer().Map(new AdaptWriter().WriteSummary(summary)).SetupModel.Products;

            var chemical = products.Chemicals.Single();
            Assert.Equal("Weed Off", chemical.Name);
            Assert.NotNull(chemical.ChemicalType);
            // A fertilizer written with no type of its own is given a FertilizerType named
            // "Fertilizer".
            Assert.Equal("Fertilizer", products.Fertilizers.Single().FertilizerType.Name);
        }

        [Fact]
        public void TankMixIngredientsAreReadBackAsTheirProducts()
        {
            var summary = MakeSummary();
            var chemical = new Chemical("ch1") { Name = "Weed Off", Form = ProductForm.Liquid, Type = ChemicalType.Herbicide };
            var fertilizer = new Fertilizer("fe1") { Name = "UAN 28", Form = ProductForm.Liquid };
            // The recipe makes 100 of mix from 2 of the chemical and 20 of the fertilizer.
            var mix = new TankMix("tm1") { Name = "Burndown", Form = ProductForm.Liquid, RecipeQuantity = 100 };
            mix.Ingredients.Add(new TankMixIngredient { MixComponent = chemical, Quantity = 2 });
            mix.Ingredients.Add(new TankMixIngredient { MixComponent = fertilizer, Quantity = 20 });
            summary.Products.Add(chemical);
            summary.Products.Add(fertilizer);
            summary.Products.Add(mix);
            var model = new AdaptWriter().WriteSummary(summary);

            var read = new Summary();
            // Only MapProducts is run, so the tank mix's ingredients must resolve against products
            // mapped in that same call.
            AdaptResources.MapProducts(model.Catalog, read);

            var readMix = read.Products.OfType<TankMix>().Single();
            // The ingredients keep their order. An ingredient whose component did not resolve
            // gives a null name, and that fails the comparison.
            Assert.Equal(new[] { "Weed Off", "UAN 28" }, readMix.Ingredients.Select(i => i.MixComponent?.Name));
        }

        [Fact]
        public void TankMixQuantitiesAreDeclaredInTheDimensionOfTheirUnits()
        {
            var summary = MakeSummary();
            var chemical = new Chemical("ch1") { Name = "Weed Off", Form = ProductForm.Liquid };
            var urea = new Fertilizer("fe1") { Name = "Urea", Form = ProductForm.Solid };
            var mix = new TankMix("tm1") { Name = "Burndown", Form = ProductForm.Liquid, RecipeQuantity = 100 };
            mix.Ingredients.Add(new TankMixIngredient { MixComponent = chemical, Quantity = 2 });
            mix.Ingredients.Add(new TankMixIngredient { MixComponent = urea, Quantity = 20 });
            summary.Products.Add(chemical);
            summary.Products.Add(urea);
            summary.Products.Add(mix);

            var written = new AdaptWriter().WriteSummary(summary).Catalog.Products.OfType<AgGateway.ADAPT.ApplicationDataModel.Products.ProductMix>().Single();

            // The units are listed in this order: the mix total, then each component. Liquid
            // products are written in litres (Volume) and the solid urea in kilograms (Mass), so
            // the expected list is l, l, kg.
            var units = new[] { written.TotalQuantity }.Concat(written.ProductComponents.Select(c => c.Quantity)).Select(q => q.Value.UnitOfMeasure);
            Assert.Equal(new[] { "l Volume", "l Volume", "kg Mass" }, units.Select(u => u.Code + " " + u.Dimension));
        }

        [Fact]
        public void ChemicalsAndOtherProductsAreReadBackAsTheirKinds()
        {
            var summary = MakeSummary();
            summary.Products.Add(new Chemical("ch1") { Name = "Weed Off", Form = ProductForm.Liquid });
            summary.Products.Add(new Product("p1") { Name = "Wetter", Form = ProductForm.Liquid });

            var read = new Summary();
            AdaptResources.MapProducts(new AdaptWriter().WriteSummary(summary).Catalog, read);

            // A plain Product stays a Product and is not read back as a subclass.
            Assert.Equal(new[] { typeof(Chemical), typeof(Product) }, read.Products.Select(p => p.GetType()));
        }

        [Fact]
        public void GasAndSuspendedSlurryProductsAreReadBackAsGasAndLiquid()
        {
            var summary = MakeSummary();
            summary.Products.Add(new Fertilizer("fe1") { Name = "NH3", Form = ProductForm.Gas });
            summary.Products.Add(new Fertilizer("fe2") { Name = "Hog Slurry", Form = ProductForm.SlurrySuspended });

            var read = new Summary();
            AdaptResources.MapProducts(new AdaptWriter().WriteSummary(summary).Catalog, read);

            // Gas reads back as Gas, but SlurrySuspended reads back as Liquid.
            Assert.Equal(new[] { ProductForm.Gas, ProductForm.Liquid }, read.Products.Select(p => p.Form));
        }

        /// <summary>
        /// Builds a closed five-point square 0.001 degrees on a side, with its lower-left corner at
        /// (lon, lat). Square(-92.999, 42.0) therefore shares an edge with Square(-93.0, 42.0).
        /// </summary>
        private static Polygon Square(double lon, double lat)
        {
            return new Polygon { new Line(new[] { new Point(lon, lat), new Point(lon + 0.001, lat), new Point(lon + 0.001, lat + 0.001), new Point(lon, lat + 0.001), new Point(lon, lat) }) };
        }

        [Fact]
        public void VarietyMapSeedsCarryTheirCrop()
        {
            var summary = MakeSummary();
            var seed = new Seed("sd1") { Name = "P1197", Crop = summary.Crops.Single() };
            summary.Fields.Single().VarietyMap = new VarietyMap { Polygons = { new VarietyPolygon { Polygon = Square(-93.0, 42.0), Product = seed } } };

            var model = new AdaptWriter().WriteSummary(summary);

            // The seed is the only product in the catalog, written as a CropVariety. Its CropId
            // points at the crop from MakeSummary.
            var variety = (AgGateway.ADAPT.ApplicationDataModel.Products.CropVariety)model.Catalog.Products.Single();
            Assert.Equal(model.Catalog.Crops.Single().Id.ReferenceId, variety.CropId);
        }

        [Fact]
        public void VarietyMapCellsOfAProductLeftOutOfTheLookupAreEmpty()
        {
            var summary = MakeSummary();
            var seed = new Seed("sd1") { Name = "P1197" };
            var chemical = new Chemical("ch1") { Name = "Weed Off", Form = ProductForm.Liquid };
            summary.Fields.Single().VarietyMap = new VarietyMap { Polygons = { new VarietyPolygon { Polygon = Square(-93.0, 42.0), Product = seed }, new VarietyPolygon { Polygon = Square(-92.999, 42.0), Product = chemical } } };

            var model = new AdaptWriter().WriteSummary(summary);

            // Single shows that only the seed became a catalog product; the chemical in the
            // variety map was not added to the lookup.
            var seedId = model.Catalog.Products.Single().Id.ReferenceId.ToString();
            var values = ((AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.RasterReferenceLayer)model.ReferenceLayers.Single()).StringRasterValues.Single().Values.Cast<string>().Distinct().OrderBy(v => v);
            // The raster cells under the chemical's square hold the empty string, and the cells
            // under the seed's square hold its ReferenceId. The empty string sorts first.
            Assert.Equal(new[] { "", seedId }, values);
        }

        [Fact]
        public void PluginPathEndsInTheLicenceRefusal()
        {
            // The build puts the card plug-in into ADAPT/Plugins beside the program.
            var card = Path.Combine(Path.GetTempPath(), "adaptcard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(card);
            try
            {
                // The folder is empty. ValidateFolder on it must throw LicenseRequiredException
                // rather than return a reader.
                Assert.Throws<LicenseRequiredException>(() => new AdaptReader().ValidateFolder(card));
            }
            finally
            {
                // The temporary folder is deleted recursively even when the assertion fails.
                Directory.Delete(card, true);
            }
        }
    }
}
