/*
 * Declares how one ADAPT equipment configuration group becomes a single Log-namespace
 * EquipmentModel, using the catalog and documents.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IEquipmentModelMapper
    {
        EquipmentModel Map(Catalog catalog, Documents documents, EquipmentConfigurationGroup equipmentConfigurationGroup);
    }
}
