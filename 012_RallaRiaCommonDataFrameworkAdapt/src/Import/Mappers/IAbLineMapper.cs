/*
 * Declares the import contract that maps ADAPT AbLine objects into framework ABLine objects,
 * singly or as a list, given the Catalog and the framework Field list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IAbLineMapper
    {
        List<ABLine> Map(List<AbLine> adaptAbLines, Catalog catalog, List<Field> fields);
        ABLine Map(AbLine adaptAbLine, Catalog catalog, List<Field> fields);
    }
}
