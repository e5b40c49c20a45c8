// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a logged-data stream of a card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    /// <summary>
    /// A log; its data is loaded with the card, so Import and Release have nothing to load or drop.
    /// </summary>
    public class LogStream : ILogStream
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        [JsonIgnore]
        public string CardPath { get; set; }

        public DateTime CreatedDateTime { get; set; }

        public long ApproximateSize { get; set; }

        public IField Field { get; set; }

        public ISetup Setup { get; set; }

        public ITask Task { get; set; }

        public List<LogBlock> Blocks { get; set; } = new List<LogBlock>();

        [JsonIgnore]
        public IEnumerable<ILogBlock> LogBlocks
        {
            get { return Blocks; }
        }

        public void Import()
        {
        }

        public void Release()
        {
        }

        /// <summary>
        /// Puts every task region's point cursor before its first point.
        /// </summary>
        public void ProcessSpatialLayers(EquipmentDynamicsInfo equipmentDynamicsInfo)
        {
            foreach (var block in Blocks)
                block.ConfigBlock?.TaskRegion?.SpatialLayer?.ResetShapeCursor();
        }

        public void ReleaseSpatialLayers()
        {
            ProcessSpatialLayers(null);
        }
    }
}
