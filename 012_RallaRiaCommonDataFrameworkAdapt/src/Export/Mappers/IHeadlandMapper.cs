/*
 * Declares the export contract that converts HeadlandGroup objects into ADAPT Headland objects;
 * unlike most mappers here, it takes no Catalog.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IHeadlandMapper
    {
        List<Headland> Map(List<HeadlandGroup> headlandGroups);
    }
}
