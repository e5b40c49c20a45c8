using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Builds the working function of one logged operation: its id, its operation type and the
    /// spatial rows of its records.
    /// </summary>
    public class WorkingFunctionMapper : IWorkingFunctionMapper
    {
        private readonly ISpatialRowMapper _spatialRowMapper;

        public WorkingFunctionMapper()
            : this(new SpatialRowMapper())
        {
        }

        public WorkingFunctionMapper(ISpatialRowMapper spatialRowMapper)
        {
            _spatialRowMapper = spatialRowMapper;
        }

        public WorkingFunction Map(Catalog catalog, Documents documents, OperationData operationData, DateTime startDate, Products products)
        {
            var spatialRecords = operationData.GetSpatialRecords?.Invoke();
            // The rows are built once here, so their headings and distances are computed in order.
            var spatialRows = _spatialRowMapper.Map(spatialRecords, operationData.GetAllDeviceElementUses(), startDate,
                catalog, documents, products, operationData.EquipmentConfigurationIds);

            return new WorkingFunction
            {
                Id = operationData.Id.FindRallaRiaLongId(),
                WorkingFunctionType = MapOperationType(operationData.OperationType),
                StreamView = new StreamView { SpatialRows = spatialRows?.ToList() }
            };
        }

        /// <summary>
        /// The reverse of the export conversion; applications of any kind become the fertilizing
        /// and crop protection type.
        /// </summary>
        private static OperationType MapOperationType(OperationTypeEnum operationType)
        {
            switch (operationType)
            {
                case OperationTypeEnum.Tillage:
                    return OperationType.Tillage;
                case OperationTypeEnum.ForageHarvesting:
                    return OperationType.HarvestingSeedingHarvestingHayAndForage;
                case OperationTypeEnum.Fertilizing:
                case OperationTypeEnum.CropProtection:
                    return OperationType.ApplicationFertilizingCropProtection;
                case OperationTypeEnum.SowingAndPlanting:
                    return OperationType.PlantingSeedingPlanting;
                case OperationTypeEnum.Harvesting:
                    return OperationType.HarvestingSeedingHarvesting;
                default:
                    return OperationType.UnspecifiedOperationType;
            }
        }
    }
}
