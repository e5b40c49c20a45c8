using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps the logged frames of a working function into device element uses, grouped by depth.
    /// </summary>
    public interface IDeviceElementUseMapper
    {
        Dictionary<int, List<DeviceElementUse>> MapAllDeviceElementUsesByDepth(WorkingFunction workingFunction, int operationDataReferenceId,
            IEnumerable<Frame> frames, Catalog catalog, Product product = null);
    }
}
