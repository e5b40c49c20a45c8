/*
 * Declares the import contract that maps ADAPT AbCurve objects into framework ABCurve objects,
 * singly or as a list, given the Catalog and the framework Field list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IAbCurveMapper
    {
        List<ABCurve> Map(List<AbCurve> adaptAbCurve, Catalog catalog, List<Field> fields);
        ABCurve Map(AbCurve adaptAbCurve, Catalog catalog, List<Field> fields);
    }
}
