/*
 * Declares the export contract that maps implements to ADAPT DeviceElement objects from a
 * sequence, from a single framework Implement, or from a logged Frame with its Guid.
 */
using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using CDF = RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IImplementMapper
    {
        List<DeviceElement> Map(IEnumerable<CDF.Setup.Implement> cdfImplements, Catalog catalog, Context isSetupOrDoc);
        DeviceElement Map(CDF.Setup.Implement cdfImplement, Catalog catalog, Context isSetupOrDoc);
        /// <summary>
        /// The Frame overload takes no Context, unlike the two Implement overloads.
        /// </summary>
        DeviceElement Map(Frame frame, Guid uniqueFrameId, Catalog catalog);
    }
}
