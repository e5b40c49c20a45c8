/*
 * Exports object models to ADAPT and imports them back, checking what must survive the trip. The
 * first test checks ids, the profile, the boundary's link to its field, the machine type, tasks,
 * and a session with two spatial rows. The second checks last-modified times of the field and
 * boundary. The third checks a variety locator whose raster grid cells refer to a crop variety.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Export;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Tests
{
    public class RoundTripTests
    {
        [Fact]
        public void ExportThenImport_KeepsIdsNamesAndSessions()
        {
            var model = new TestModel();

            var imported = new Importer().Map(new Exporter().Export(model.ObjectModel()));

            var setup = imported.SetupModel;
            Assert.Equal("Test", imported.Profile);
            Assert.Equal(model.Client.Id, setup.Clients.Single().Id);
            Assert.Equal(model.Farm.Id, setup.Farms.Single().Id);
            Assert.Equal(model.Field.Id, setup.Fields.Single().Id);
            var boundary = setup.Boundaries.Single();
            // The imported boundary is tagged with the field that has the original field id.
            Assert.Equal(model.Field.Id, boundary.TaggedEntity.Id);
            Assert.Equal("Tractor", setup.Machines.First(x => x.Id == model.Machine.Id).MachineType.Name);
            Assert.Contains(setup.Tasks, x => x.Id == model.Task.Id);

            var documentation = imported.Documentation.Single();
            Assert.Equal(model.Field.Id, documentation.Field.Id);
            var session = documentation.GetSessions().Single();
            Assert.Equal(model.Session.Id, session.Id);
            // The session's spatial rows sit under its one product allocation. The second row
            // keeps the longitude of -93.0001 to six decimals.
            var rows = session.OperationsContext.ProductAllocations.Single().StreamView.SpatialRows;
            Assert.Equal(2, rows.Count);
            Assert.Equal(-93.0001, rows[1].Location.Point.Longitude, 6);
        }

        [Fact]
        public void ExportThenImport_KeepsTheLastModifiedTimeOfFieldAndBoundary()
        {
            var model = new TestModel();
            // Times are given in UTC and compared for equality after the round trip.
            var lastModified = new DateTime(2024, 4, 2, 10, 30, 0, DateTimeKind.Utc);
            model.Field.LastModified = lastModified;
            model.Boundary.LastModified = lastModified;

            var imported = new Importer().Map(new Exporter().Export(model.ObjectModel()));

            Assert.Equal(lastModified, imported.SetupModel.Fields.Single().LastModified);
            Assert.Equal(lastModified, imported.SetupModel.Boundaries.Single().LastModified);
        }

        [Fact]
        public void ExportThenImport_KeepsTheVarietiesOfARasterVarietyLocator()
        {
            // As the card plug-in's ADAPT export joins them: an ADAPT model made by the exporter is
            // imported back before the card writes the locator.
            var variety = new CropVariety { Id = Guid.NewGuid(), Name = "Hybrid 42", Crop = new Crop { Id = 1, Name = "Corn" }, Active = true };
            // Two columns with one cell each: column 0 names the variety and column 1 names no
            // product, so the import has to keep the empty cell as null.
            var grid = new RasterGrid { NumberOfColumns = 2, NumberOfRows = 1, Origin = new Point(-93, 42) };
            grid.Grid.Add(new RasterGridColumn { Id = 0, Cells = new List<RasterGridCell> { new RasterGridCell { ProductId = variety.Id } } });
            grid.Grid.Add(new RasterGridColumn { Id = 1, Cells = new List<RasterGridCell> { new RasterGridCell() } });
            var setupModel = new SetupModel();
            setupModel.VarietyLocator.Add(new VarietyLocator
            {
                Id = Guid.NewGuid(),
                GeometryCollection = new List<Geometry> { grid.ToGeometry() },
                Varieties = new List<VarietyInfo> { new VarietyInfo { Variety = variety } },
                Mbr = new MBR { North = Degrees(42.01), South = Degrees(42), East = Degrees(-92.99), West = Degrees(-93) }
            });

            // The object model holds only this setup model, with no client, field or
            // documentation.
            var imported = new Importer().Map(new Exporter().Export(new ObjectModel.ObjectModel { SetupModel = setupModel }));

            var locator = imported.SetupModel.VarietyLocator.Single();
            var importedVariety = locator.Varieties.Single().Variety;
            Assert.Equal(variety.Id, importedVariety.Id);
            Assert.Equal("Hybrid 42", importedVariety.Name);
            // The variety's crop id of 1 survives along with the variety's own id and name.
            Assert.Equal(1, importedVariety.Crop.Id);
            var cells = ((RasterGrid)locator.GeometryCollection.Single().Shape).Grid.Select(x => x.Cells.Single().ProductId);
            Assert.Equal(new Guid?[] { variety.Id, null }, cells);
        }

        /// <summary>
        /// Uses the latitude representation for every bounding-box edge, including east and west.
        /// </summary>
        private static VariableNumber Degrees(double value)
        {
            return new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], value);
        }
    }
}
