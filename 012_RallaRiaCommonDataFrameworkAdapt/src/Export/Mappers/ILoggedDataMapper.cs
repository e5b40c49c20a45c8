/*
 * Declares the export contract that maps a sequence of framework documentation objects to ADAPT
 * LoggedData, with both the Catalog and the Documents container passed along.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;

using CdfDocumentation = RallaRia.CommonDataFramework.ObjectModel.Log.IDocumentation;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ILoggedDataMapper
    {
        IEnumerable<LoggedData> Map(IEnumerable<CdfDocumentation> documentations, Catalog catalog, Documents documents);
    }
}
