/*
 * Contract that turns a list of ADAPT equipment configurations, given the catalog, into a list of
 * Log-namespace Frame objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFrameMapper
    {
        List<Frame> Map(Catalog catalog, List<EquipmentConfiguration> equipmentConfigurations);
    }
}
