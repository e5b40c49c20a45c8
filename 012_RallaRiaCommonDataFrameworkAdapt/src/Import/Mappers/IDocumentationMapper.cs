/*
 * Declares the import contract that converts ADAPT LoggedData, read together with the Catalog and
 * Documents, into framework documentation objects.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Log;

using CommonDocumentation = RallaRia.CommonDataFramework.ObjectModel.Log.IDocumentation;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IDocumentationMapper
    {
        /// <summary>
        /// The result is typed through the CommonDocumentation alias, the framework log
        /// IDocumentation, and is returned as an IEnumerable rather than a list.
        /// </summary>
        IEnumerable<CommonDocumentation> Map(Catalog catalog, Documents documents, IEnumerable<LoggedData> loggedData);
    }
}
