/*
 * Contract for turning ADAPT field-boundary headlands into setup-model HeadlandGroup objects, as a
 * list or one at a time. No catalog is needed.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IHeadlandGroupMapper
    {
        List<HeadlandGroup> Map(List<AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries.Headland> headlands);
        HeadlandGroup Map(AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries.Headland headland);
    }
}
