using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The frames (machine and implements) of a logged session.
    /// </summary>
    public class EquipmentModel
    {
        public List<Frame> Frames { get; set; }

        public IEnumerable<GPS> GPSUnits { get; set; }

        public WorkingStateSource WorkingStateSource { get; set; }
    }
}
