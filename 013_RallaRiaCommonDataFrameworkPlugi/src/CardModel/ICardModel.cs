/*
 * Describes a card by its path and the log files read from it.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public interface ICardModel
    {
        string CardPath { get; }
        IEnumerable<ILogFile> LogFiles { get; }
    }
}
