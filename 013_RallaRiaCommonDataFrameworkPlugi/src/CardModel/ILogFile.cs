/*
 * Exposes one log file as its path, a single protobuf session context and the sequence of
 * time-space chunks it holds.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public interface ILogFile
    {
        string LogFilePath { get; }
        ProtoSessionContext SessionContext { get; }
        IEnumerable<ProtoTimeSpaceChunk> TimeSpaceChunks { get; }
    }
}
