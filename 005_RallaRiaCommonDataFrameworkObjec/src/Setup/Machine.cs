/*
 * A fleet machine with its settings, model, type, serial number and ISO name; its model also
 * carries settings and a type.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A machine (vehicle) of the fleet.
    /// </summary>
    public class Machine : UniqueEntity
    {
        public MachineDefinition MachineDefinition { get; set; }

        public MachineModel MachineModel { get; set; }

        public MachineType MachineType { get; set; }

        public string SerialNumber { get; set; }

        public string ISOName { get; set; }
    }
}
