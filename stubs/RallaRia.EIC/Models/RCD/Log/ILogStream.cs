// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a logged-data stream of a card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Log
{
    public interface ILogStream : IRcdStream
    {
        Guid ID { get; }

        string Name { get; }

        string CardPath { get; }

        DateTime CreatedDateTime { get; }

        long ApproximateSize { get; }

        IField Field { get; }

        ISetup Setup { get; }

        ITask Task { get; }

        IEnumerable<ILogBlock> LogBlocks { get; }

        void ProcessSpatialLayers(EquipmentDynamicsInfo equipmentDynamicsInfo);

        void ReleaseSpatialLayers();
    }
}
