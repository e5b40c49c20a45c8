/*
 * Converts the card-model session context into the log-model SessionContext, using the stream
 * factory and import settings. The return type is qualified because SessionContext is aliased to
 * ProtoSessionContext.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using SessionContext = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoSessionContext;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface ISessionContextMapper
    {
        ObjectModel.Log.SessionContext Map(
            SessionContext sessionContext, 
            IStreamFactory streamFactory, 
            ImportSettings importSettings);
    }
}
