using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw
{
    /// <summary>
    /// A plug-in that can list a card's raw contents for inspection.
    /// </summary>
    public interface IRawPlugin
    {
        System.Threading.Tasks.Task<List<CardModelItem>> GetCardModelItems(string cardPath);

        System.Threading.Tasks.Task<object> GetDetails(CardModelItem cardModelItem);
    }
}
