using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Export;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;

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
            Assert.Equal(model.Field.Id, boundary.TaggedEntity.Id);
            Assert.Equal("Tractor", setup.Machines.First(x => x.Id == model.Machine.Id).MachineType.Name);
            Assert.Contains(setup.Tasks, x => x.Id == model.Task.Id);

            var documentation = imported.Documentation.Single();
            Assert.Equal(model.Field.Id, documentation.Field.Id);
            var session = documentation.GetSessions().Single();
            Assert.Equal(model.Session.Id, session.Id);
            var rows = session.OperationsContext.ProductAllocations.Single().StreamView.SpatialRows;
            Assert.Equal(2, rows.Count);
            Assert.Equal(-93.0001, rows[1].Location.Point.Longitude, 6);
        }
    }
}
