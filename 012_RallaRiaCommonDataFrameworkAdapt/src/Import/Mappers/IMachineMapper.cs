/*
 * Contract for turning ADAPT device elements into setup-model Machine objects, as a list or
 * singly. The catalog is passed to both overloads.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineMapper
    {
        List<Machine> Map(Catalog catalog, List<DeviceElement> deviceElements);
        Machine Map(Catalog catalog, DeviceElement deviceElement);
    }
}
