using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The on/off state of each section at one moment.
    /// </summary>
    public class StateItem
    {
        public StateItem(int sessionElapsedTime)
        {
            SessionElapsedTime = sessionElapsedTime;
        }

        public int SessionElapsedTime { get; set; }

        public List<bool> WorkStates { get; set; }
    }
}
