/*
 * One logged sample: its elapsed time, the id of the WorkingData it belongs to, and its value as a
 * number or a defined choice.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// One logged value of a working data.
    /// </summary>
    public class ValueItem
    {
        /// <summary>
        /// The int argument widens into the long property, so a time beyond int range can only be
        /// set afterwards.
        /// </summary>
        public ValueItem(int sessionElapsedTime)
        {
            SessionElapsedTime = sessionElapsedTime;
        }

        public long SessionElapsedTime { get; set; }

        public long WorkingDataId { get; set; }

        public VariableNumber VariableNumber { get; set; }

        public DefinedTypeValue DefinedValue { get; set; }

        public UniqueEntity Product { get; set; }
    }
}
