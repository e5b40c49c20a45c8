/*
 * Distances on a machine: connection distances, receiver offsets, and the GPS distance to the
 * non-steering axle.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The offsets of a machine's receiver and connections.
    /// </summary>
    public class MachineOffsets
    {
        public List<ConnectionDistance> ConnectionDistances { get; set; }

        public VariableNumber GPSToNonSteeringAxleOffset { get; set; }

        public VariableNumber MachineReceiverVerticalOffset { get; set; }

        public VariableNumber ReceiverOffset { get; set; }

        /// <summary>
        /// The two typed values sit beside the numbers; nothing here applies them to the offsets.
        /// </summary>
        public DefinedTypeValue LateralOffsetType { get; set; }

        public DefinedTypeValue NonSteeringAxleLocation { get; set; }
    }
}
