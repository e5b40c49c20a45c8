/*
 * Exports a test object model to ADAPT and checks that growers, farms, fields, boundaries, device
 * elements and work orders carry their source ids, found again with FindRallaRiaId. It also checks
 * that logged data maps to operations with spatial records and that releasing its spatial data
 * disposes the source documentation.
 */
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Export;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Tests
{
    public class ExportTests
    {
        [Fact]
        public void Export_MapsSetupWorkOrdersAndLoggedData()
        {
            var model = new TestModel();

            var adaptModel = new Exporter().Export(model.ObjectModel());

            var catalog = adaptModel.Catalog;
            Assert.Equal("Test", catalog.Description);
            Assert.Equal(model.Client.Id, catalog.Growers.Single().Id.FindRallaRiaId());
            Assert.Equal(model.Farm.Id, catalog.Farms.Single().Id.FindRallaRiaId());
            var field = catalog.Fields.Single();
            Assert.Equal(model.Field.Id, field.Id.FindRallaRiaId());
            // The boundary refers to the field by the field's ADAPT ReferenceId, not by the source
            // id.
            Assert.Equal(field.Id.ReferenceId, catalog.FieldBoundaries.Single().FieldId);
            var machine = catalog.DeviceElements.First(x => x.Id.FindRallaRiaId() == model.Machine.Id);
            Assert.Equal(6035, machine.DeviceClassification.Value.Code);
            Assert.Contains(catalog.DeviceElements, x => x.Id.FindRallaRiaId() == model.Implement.Id);
            Assert.Contains(adaptModel.Documents.WorkOrders, x => x.Id.FindRallaRiaId() == model.Task.Id);

            // Logged data is mapped only when it is enumerated.
            var loggedData = adaptModel.Documents.LoggedData.Single();
            Assert.Equal(model.Session.Id, loggedData.Id.FindRallaRiaId());
            Assert.Equal(field.Id.ReferenceId, loggedData.FieldId);
            var operation = loggedData.OperationData.Single();
            var records = operation.GetSpatialRecords().ToList();
            Assert.Equal(2, records.Count);
            // The two records are one second apart, so their timestamps differ by 1000 ms.
            Assert.Equal(1000, (records[1].Timestamp - records[0].Timestamp).TotalMilliseconds);

            // The exported logged data is a DisposableLoggedData, and releasing its spatial data
            // has to dispose the model's documentation.
            var disposable = Assert.IsType<DisposableLoggedData>(loggedData);
            disposable.ReleaseSpatialData();
            Assert.True(model.Documentation.Disposed);
        }
    }
}
