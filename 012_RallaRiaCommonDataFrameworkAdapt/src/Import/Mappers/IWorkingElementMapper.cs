/*
 * Contract for turning ADAPT device element uses, given the catalog, into Log-namespace
 * WorkingElement objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingElementMapper
    {
        List<WorkingElement> Map(Catalog catalog, IEnumerable<DeviceElementUse> deviceElementUses);

        WorkingElement Map(Catalog catalog, DeviceElementUse deviceElementUse);

        /// <summary>
        /// Unlike the list Map, Merge takes a list of uses and returns a single WorkingElement for
        /// the whole list.
        /// </summary>
        WorkingElement Merge(Catalog catalog, List<DeviceElementUse> deviceElementUses);
    }
}
