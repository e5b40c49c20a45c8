/*
 * Contract mapping one ADAPT implement configuration plus the catalog to a Log-namespace Frame.
 * IMachineFrameMapper returns the same type.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementFrameMapper
    {
        Frame Map(Catalog catalog, ImplementConfiguration implementConfiguration);
    }
}
