/*
 * Contract that lists the card model items for a card path and turns a single item into a detail
 * object.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw
{
    public interface IRawDataConverter
    {
        /// <summary>
        /// Unlike the factory methods, takes no log file argument.
        /// </summary>
        object GetDetails(CardModelItem cardModelItem);
        List<CardModelItem> GetCardModelItems(string cardPath);
    }
}
