/*
 * A single shared instance maps each RepresentationGroupList value to a fixed set of
 * representations, built once in the private constructor. GetGroup looks a value up in that map.
 * Group wraps a params array into a RepresentationGroup, which copies it into its own list.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// Which representations belong to each group. The sugar beet and cotton groups hold no
    /// representation of RepresentationInstanceList, so they are empty.
    /// </summary>
    public class RepresentationGroups
    {
        private static readonly RepresentationGroups RepresentationGroupsInstance = new RepresentationGroups();
        private readonly Dictionary<RepresentationGroupList, RepresentationGroup> _groups;

        private RepresentationGroups()
        {
            // Every one of the six enum values gets an entry, so GetGroup returns a group for any
            // defined value.
            _groups = new Dictionary<RepresentationGroupList, RepresentationGroup>
            {
                { RepresentationGroupList.HarvestSugar, Group() },
                { RepresentationGroupList.HarvestSPFH, Group(RepresentationInstanceList.vrForageWetMassFlow, RepresentationInstanceList.vrYieldWetMassForage) },
                { RepresentationGroupList.HarvestCotton, Group() },
                { RepresentationGroupList.HarvestCombine, Group(RepresentationInstanceList.vrHarvestWetMassFlow, RepresentationInstanceList.vrYieldWetMass) },
                { RepresentationGroupList.SeedingMassData, Group(RepresentationInstanceList.vrSeedRateMassMetered) },
                { RepresentationGroupList.ApplicationMassData, Group(RepresentationInstanceList.vrSolutionRateMass) }
            };
        }

        public static RepresentationGroups Instance
        {
            get { return RepresentationGroupsInstance; }
        }

        /// <summary>
        /// Returns the shared group object, so every caller sees the same Representations list.
        /// </summary>
        public RepresentationGroup GetGroup(RepresentationGroupList representationGroupList)
        {
            // The dictionary indexer throws KeyNotFoundException for a value outside the enum's
            // six members, rather than returning null.
            return _groups[representationGroupList];
        }

        private static RepresentationGroup Group(params RallaRia.Representation.RepresentationSystem.Representation[] representations)
        {
            return new RepresentationGroup(representations);
        }
    }
}
