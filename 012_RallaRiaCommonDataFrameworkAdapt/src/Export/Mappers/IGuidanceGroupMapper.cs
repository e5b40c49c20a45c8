/*
 * Declares the export contract that turns one Guidance input into a list of ADAPT GuidanceGroup
 * objects, with the Catalog supplied.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IGuidanceGroupMapper
    {
        List<GuidanceGroup> Map(Guidance guidance, Catalog catalog);
    }
}
