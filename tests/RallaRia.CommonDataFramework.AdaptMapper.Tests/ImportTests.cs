/*
 * Builds an ADAPT model by hand and maps it with the Importer, checking that the result uses
 * built-in types. Catalog description becomes the profile, and grower, farm and field become
 * clients, farms and fields. A guidance pattern is linked to the field through a guidance group, a
 * device classification becomes a machine type, and a crop and a product resolve to built-in
 * entries. A second test feeds two spatial records to the SpatialRowMapper and checks the distance
 * travelled between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;

namespace RallaRia.CommonDataFramework.AdaptMapper.Tests
{
    public class ImportTests
    {
        [Fact]
        public void Map_BuildsSetupModelWithBuiltInTypes()
        {
            var grower = new Grower { Name = "Grower" };
            // Each item points to its parent by the parent's ReferenceId: the farm to the grower
            // and the field to the farm.
            var farm = new Farm { Description = "Farm", GrowerId = grower.Id.ReferenceId };
            var field = new Field { Description = "Field", FarmId = farm.Id.ReferenceId };
            var abLine = new AbLine
            {
                Description = "Line",
                A = new Point { X = -93, Y = 42 },
                B = new Point { X = -93, Y = 42.01 },
                Heading = 0,
                GuidancePatternType = GuidancePatternTypeEnum.AbLine
            };
            // The pattern reaches the field only through this group, which lists the pattern's
            // ReferenceId and is then added to the field's group ids.
            var group = new GuidanceGroup { Description = "Line", GuidancePatternIds = new List<int> { abLine.Id.ReferenceId } };
            field.GuidanceGroupIds.Add(group.Id.ReferenceId);
            // The classification member's Value "Sprayer" is what the imported machine type name
            // is checked against.
            var sprayer = new DeviceElement
            {
                Description = "Sprayer 1",
                DeviceElementType = DeviceElementTypeEnum.Machine,
                DeviceClassification = new EnumeratedValue { Value = new EnumerationMember { Code = 6037, Value = "Sprayer" } }
            };
            var adaptModel = new ApplicationDataModel { Catalog = new Catalog { Description = "Import" } };
            var catalog = adaptModel.Catalog;
            catalog.Growers.Add(grower);
            catalog.Farms.Add(farm);
            catalog.Fields.Add(field);
            catalog.GuidancePatterns.Add(abLine);
            catalog.GuidanceGroups.Add(group);
            catalog.DeviceElements.Add(sprayer);
            catalog.Crops.Add(new Crop { Name = "corn" });
            catalog.Products.Add(new CropProtectionProduct { Description = "Weed Off", ProductType = ProductTypeEnum.CropProtection, Category = CategoryEnum.Herbicide });

            var imported = new Importer().Map(adaptModel);

            var setup = imported.SetupModel;
            // The catalog description becomes the imported profile.
            Assert.Equal("Import", imported.Profile);
            Assert.Equal("Grower", setup.Clients.Single().Name);
            Assert.Equal("Farm", setup.Farms.Single().Name);
            var importedField = setup.Fields.Single();
            Assert.Equal("Field", importedField.Name);
            var line = setup.Guidance.ABLines.Single();
            // The line's tagged entity has to be the very same imported field object, not a copy
            // with the same id.
            Assert.Same(importedField, line.TaggedEntity);
            Assert.Equal(42.01, line.BPoint.Latitude, 6);
            Assert.Equal("Sprayer", setup.Machines.Single().MachineType.Name);
            // Built-in crops and product types are found by name and by category.
            Assert.Equal(1, setup.Crops.Single().Id);
            Assert.Equal("Herbicide", setup.Products.Chemicals.Single().ChemicalType.Name);
            // The model has no logged data, so no documentation is produced.
            Assert.Empty(imported.Documentation);
        }

        [Fact]
        public void SpatialRowMapper_GivesTheDistanceBetweenPositionsInFeet()
        {
            var start = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);
            // ADAPT points take X as longitude and Y as latitude. The records differ by 0.0001
            // degree of longitude and by one second.
            var records = new List<SpatialRecord>
            {
                new SpatialRecord { Geometry = new Point { X = -93, Y = 42.005 }, Timestamp = start },
                new SpatialRecord { Geometry = new Point { X = -93.0001, Y = 42.005 }, Timestamp = start.AddSeconds(1) }
            };

            // Both device element uses and the id list are empty, so only position and time drive
            // the rows. The first row has no earlier position, so its distance is zero.
            var rows = new SpatialRowMapper().Map(records, new List<DeviceElementUse>(), start, new Catalog(), new Documents(), new ObjectModel.Setup.Products(), new List<int>()).ToList();

            // 0.0001 degree of longitude at latitude 42.005 is about 8.27 m, or 27.1 ft.
            Assert.Equal(0, rows[0].DistanceTraveled.SourceValue);
            Assert.Equal(27.1, rows[1].DistanceTraveled.SourceValue, 1);
        }
    }
}
