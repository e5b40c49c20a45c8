using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The representations whose logged data marks one kind of operation.
    /// </summary>
    public class RepresentationGroup
    {
        public RepresentationGroup(IEnumerable<RallaRia.Representation.RepresentationSystem.Representation> representations)
        {
            Representations = new List<RallaRia.Representation.RepresentationSystem.Representation>(representations);
        }

        public List<RallaRia.Representation.RepresentationSystem.Representation> Representations { get; private set; }
    }
}
