/*
 * Declares the export contract that produces an ADAPT SectionConfiguration from one framework log
 * WorkingElement, given the Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ISectionConfigurationMapper
    {
        SectionConfiguration Map(CDF.WorkingElement workingElement, Catalog catalog);
    }
}
