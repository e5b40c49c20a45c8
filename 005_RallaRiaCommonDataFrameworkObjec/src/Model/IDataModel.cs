using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// What a plug-in import gives back: one object model per profile found.
    /// </summary>
    public interface IDataModel
    {
        IEnumerable<IObjectModel> ObjectModels { get; set; }
    }
}
