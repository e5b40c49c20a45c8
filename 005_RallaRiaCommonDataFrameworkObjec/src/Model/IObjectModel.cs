using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// One card's worth of data: its setup and the logged documentation.
    /// </summary>
    public interface IObjectModel
    {
        IEnumerable<Log.IDocumentation> Documentation { get; set; }

        string Profile { get; set; }

        Setup.ISetupModel SetupModel { get; set; }
    }
}
