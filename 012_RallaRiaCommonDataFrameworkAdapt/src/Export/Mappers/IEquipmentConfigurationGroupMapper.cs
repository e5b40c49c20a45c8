using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Groups the equipment configurations of a session's logged frames.
    /// </summary>
    public interface IEquipmentConfigurationGroupMapper
    {
        EquipmentConfigurationGroup Map(List<Frame> frames, Guid sessionContextId, Catalog catalog);
    }
}
