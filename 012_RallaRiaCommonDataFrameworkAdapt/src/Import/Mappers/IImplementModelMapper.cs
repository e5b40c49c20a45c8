/*
 * Contract that builds a setup-model ImplementModel from an ADAPT device model and an
 * ImplementType value.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementModelMapper
    {
        ImplementModel Map(DeviceModel implementModel, ImplementType implementType);
    }
}
