/*
 * Declares the export contract that builds ADAPT DeviceModel objects from framework ImplementModel
 * objects, singly or as a list, or from a logged Frame keyed by a Guid. Each overload takes the
 * Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System;
using System.Collections.Generic;
using ImplementModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IImplementModelMapper
    {
        DeviceModel Map(ImplementModel cdfImplementModel, Catalog catalog);
        List<DeviceModel> Map(List<ImplementModel> cdfImplementModels, Catalog catalog);
        DeviceModel Map(Frame frame, Guid uniqueFrameId, Catalog catalog);
    }
}
