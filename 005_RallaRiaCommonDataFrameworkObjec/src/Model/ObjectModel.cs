using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// The setup and logged documentation read from, or written to, one card.
    /// </summary>
    public class ObjectModel : IObjectModel
    {
        public IEnumerable<Log.IDocumentation> Documentation { get; set; }

        public string Profile { get; set; }

        public Setup.ISetupModel SetupModel { get; set; }
    }
}
