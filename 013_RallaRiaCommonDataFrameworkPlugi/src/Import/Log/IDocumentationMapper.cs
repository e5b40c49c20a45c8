/*
 * Turns a set of card log files into log-model documentation items under the given import
 * settings. The result is an IEnumerable, not a List.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IDocumentationMapper
    {
        IEnumerable<IDocumentation> Map(IEnumerable<ILogFile> logFiles, ImportSettings importSettings);
    }
}
