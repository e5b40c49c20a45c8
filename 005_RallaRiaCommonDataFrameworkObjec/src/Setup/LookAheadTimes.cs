/*
 * On and off look-ahead times for one configuration, identified by config name, ISO name,
 * operation class and tank name.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// Section switching look-ahead times of one operation.
    /// </summary>
    public class LookAheadTimes
    {
        public string ConfigName { get; set; }

        public string ISOName { get; set; }

        public VariableNumber OffTime { get; set; }

        public VariableNumber OnTime { get; set; }

        public DefinedTypeValue OperationClass { get; set; }

        /// <summary>
        /// A plain string; nothing here checks it against a tank.
        /// </summary>
        public string TankName { get; set; }
    }
}
