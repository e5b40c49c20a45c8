/*
 * Holds one shared EnumerationMember instance per list choice; RepresentationInstanceList.Defined
 * adds these same instances to the defined representations, where they are found by DomainId or
 * DomainTag. Each DomainId repeats its field name, and that text is what the JSON constructor of
 * DefinedTypeValue looks up. The fields are readonly, but the members' properties have public
 * setters, so changing one changes it wherever it is held.
 */
namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// The members of the defined representations, each with its domain id, its tag and a
    /// description.
    /// </summary>
    public static class DefinedTypeEnumerationInstanceList
    {
        /// <summary>
        /// Tags run from 1 to 27 in field order, one per member, so no two members here share a
        /// tag; if two did and were added to one list, KeyedList.Add would let the later one
        /// replace the earlier in tag lookups.
        /// </summary>
        public static readonly EnumerationMember dtiABLineMethodBPoint = new EnumerationMember { DomainId = "dtiABLineMethodBPoint", DomainTag = 1, Description = "A and B points" };
        public static readonly EnumerationMember dtiCircleMethodDriving = new EnumerationMember { DomainId = "dtiCircleMethodDriving", DomainTag = 2, Description = "Driven circle" };
        public static readonly EnumerationMember dtiFrontAxle = new EnumerationMember { DomainId = "dtiFrontAxle", DomainTag = 3, Description = "Front axle" };
        public static readonly EnumerationMember dtiRearAxle = new EnumerationMember { DomainId = "dtiRearAxle", DomainTag = 4, Description = "Rear axle" };
        /// <summary>
        /// These three are the members of dtLateralOffsetType, so there both EnumerationMembers[6]
        /// and EnumerationMembers["dtiLateralLeft"] give dtiLateralLeft; their descriptions name
        /// only a side and read correctly only beside that representation.
        /// </summary>
        public static readonly EnumerationMember dtiLateralCenter = new EnumerationMember { DomainId = "dtiLateralCenter", DomainTag = 5, Description = "Center" };
        public static readonly EnumerationMember dtiLateralLeft = new EnumerationMember { DomainId = "dtiLateralLeft", DomainTag = 6, Description = "Left" };
        public static readonly EnumerationMember dtiLateralRight = new EnumerationMember { DomainId = "dtiLateralRight", DomainTag = 7, Description = "Right" };
        /// <summary>
        /// These five are the members of dtOperationClass, which enumerates them in this order.
        /// </summary>
        public static readonly EnumerationMember dtiApplication = new EnumerationMember { DomainId = "dtiApplication", DomainTag = 8, Description = "Application" };
        public static readonly EnumerationMember dtiHarvest = new EnumerationMember { DomainId = "dtiHarvest", DomainTag = 9, Description = "Harvest" };
        public static readonly EnumerationMember dtiSeeding = new EnumerationMember { DomainId = "dtiSeeding", DomainTag = 10, Description = "Seeding" };
        public static readonly EnumerationMember dtiTillage = new EnumerationMember { DomainId = "dtiTillage", DomainTag = 11, Description = "Tillage" };
        public static readonly EnumerationMember dtiOther = new EnumerationMember { DomainId = "dtiOther", DomainTag = 12, Description = "Other" };
        /// <summary>
        /// dtRecordingStatus holds these two with On first, so enumerating its members gives On and
        /// then Off.
        /// </summary>
        public static readonly EnumerationMember dtiRecordingStatusOn = new EnumerationMember { DomainId = "dtiRecordingStatusOn", DomainTag = 13, Description = "On" };
        public static readonly EnumerationMember dtiRecordingStatusOff = new EnumerationMember { DomainId = "dtiRecordingStatusOff", DomainTag = 14, Description = "Off" };
        /// <summary>
        /// With dtiSignalTypeBoundary, these make up the nine members of dtSignalType, which are
        /// enumerated in this order there.
        /// </summary>
        public static readonly EnumerationMember dtiSignalTypeUnknown = new EnumerationMember { DomainId = "dtiSignalTypeUnknown", DomainTag = 15, Description = "Unknown" };
        public static readonly EnumerationMember dtiSignalTypeNoDiff = new EnumerationMember { DomainId = "dtiSignalTypeNoDiff", DomainTag = 16, Description = "No differential" };
        public static readonly EnumerationMember dtiSignalTypeDigitized = new EnumerationMember { DomainId = "dtiSignalTypeDigitized", DomainTag = 17, Description = "Digitized" };
        public static readonly EnumerationMember dtiSignalTypeWAAS = new EnumerationMember { DomainId = "dtiSignalTypeWAAS", DomainTag = 18, Description = "WAAS/EGNOS" };
        public static readonly EnumerationMember dtiSignalTypeSF1 = new EnumerationMember { DomainId = "dtiSignalTypeSF1", DomainTag = 19, Description = "SF1" };
        public static readonly EnumerationMember dtiSignalTypeSF2 = new EnumerationMember { DomainId = "dtiSignalTypeSF2", DomainTag = 20, Description = "SF2" };
        public static readonly EnumerationMember dtiSignalTypeRTK = new EnumerationMember { DomainId = "dtiSignalTypeRTK", DomainTag = 21, Description = "RTK" };
        public static readonly EnumerationMember dtiSignalTypeRTKX = new EnumerationMember { DomainId = "dtiSignalTypeRTKX", DomainTag = 22, Description = "RTK extend" };
        /// <summary>
        /// These five are the members of dtHitchType; each member in this class belongs to exactly
        /// one representation in RepresentationInstanceList.
        /// </summary>
        public static readonly EnumerationMember dtiDrawbar = new EnumerationMember { DomainId = "dtiDrawbar", DomainTag = 23, Description = "Drawbar" };
        public static readonly EnumerationMember dtiThreePoint = new EnumerationMember { DomainId = "dtiThreePoint", DomainTag = 24, Description = "Three point" };
        public static readonly EnumerationMember dtiFrontRigidThreePoint = new EnumerationMember { DomainId = "dtiFrontRigidThreePoint", DomainTag = 25, Description = "Front rigid three point" };
        public static readonly EnumerationMember dtiRearTwoPoint = new EnumerationMember { DomainId = "dtiRearTwoPoint", DomainTag = 26, Description = "Rear two point" };
        public static readonly EnumerationMember dtiRearPivotWagonHitch = new EnumerationMember { DomainId = "dtiRearPivotWagonHitch", DomainTag = 27, Description = "Rear pivot wagon hitch" };
        /// <summary>
        /// Its tag breaks the run of 1 to 27; as the last member of dtSignalType, a tag lookup
        /// there finds it by 5131, and 28 finds nothing.
        /// </summary>
        public static readonly EnumerationMember dtiSignalTypeBoundary = new EnumerationMember { DomainId = "dtiSignalTypeBoundary", DomainTag = 5131, Description = "Signal type of a written field boundary" };
    }
}
