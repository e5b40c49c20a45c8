/*
 * Declares the export contract that maps machines to ADAPT DeviceElement objects from a list, from
 * a single Machine, or from a logged Frame with a Guid.
 */
using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using CDF = RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IMachineMapper
    {
        /// <summary>
        /// The list overload takes no Context, while the single-Machine overload below does.
        /// </summary>
        List<DeviceElement> Map(List<CDF.Setup.Machine> cdfMachines, Catalog catalog);
        DeviceElement Map(CDF.Setup.Machine cdfMachines, Catalog catalog, Context isSetupOrDoc);
        DeviceElement Map(Frame frame, Guid uniqueFrameId, Catalog catalog);
    }
}
