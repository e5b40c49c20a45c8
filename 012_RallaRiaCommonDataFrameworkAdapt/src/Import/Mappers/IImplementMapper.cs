/*
 * Contract that turns a list of ADAPT device elements, given the catalog, into setup-model
 * Implement objects. IMachineMapper takes the same input type.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementMapper
    {
        List<Implement> Map(Catalog catalog, List<DeviceElement> implements);
    }
}
