/*
 * Declares the import contract that turns ADAPT GuidanceGroup objects into framework
 * CurvedTrackedLine objects, given the Catalog and the framework Field list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ICurvedTrackedLineMapper
    {
        List<CurvedTrackedLine> Map(List<GuidanceGroup> guidanceGroup, Catalog catalog, List<Field> fields);
    }
}
