using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// What a plug-in import gives back: one object model per profile found.
    /// </summary>
    public class DataModel : IDataModel
    {
        public IEnumerable<IObjectModel> ObjectModels { get; set; }
    }
}
