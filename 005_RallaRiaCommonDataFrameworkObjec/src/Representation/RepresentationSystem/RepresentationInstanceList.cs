/*
 * Builds the shared representations as static readonly fields. Each VariableRepresentation comes
 * from Variable, which attaches default units looked up by code in UnitSystemManager. Each
 * DefinedRepresentation comes from Defined, which fills EnumerationMembers with the shared members
 * of DefinedTypeEnumerationInstanceList. C# runs these initializers in textual order on first use
 * of the class, so UnitSystemManager.Instance must resolve every unit code by then. Each tag is
 * used only once across both kinds.
 */
using System.Linq;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// The representations the object model uses, each with its domain id, its tag, a description
    /// and, for measured quantities, the units its values are given in by default (the first is
    /// the default unit). Tags that card data names by number keep the card's numbers (such as 10
    /// for the field area, 31 and 32 for the liquid and dry solution rates, 1028 for the GPS signal
    /// type); numbers the card gives another meaning are left free.
    /// </summary>
    public static class RepresentationInstanceList
    {
        /// <summary>
        /// Every DomainId repeats its field name, so a text lookup by id and code naming the field
        /// agree; tags do not follow field order (vrElevation is 46 right after 4 and 5), so take a
        /// tag from its field, not from its position.
        /// </summary>
        public static readonly VariableRepresentation vrABLineHeading = Variable("vrABLineHeading", 1, "A-B line heading", "arcdeg");
        public static readonly VariableRepresentation vrCircleEdgeRadius = Variable("vrCircleEdgeRadius", 2, "Circle edge radius", "m");
        /// <summary>
        /// With two codes the first is the default: vrDistanceTraveled defaults to the unit for
        /// "m", and the one for "ft" comes second in preference; entries with a single code have
        /// only the default.
        /// </summary>
        public static readonly VariableRepresentation vrDistanceTraveled = Variable("vrDistanceTraveled", 3, "Distance traveled", "m", "ft");
        public static readonly VariableRepresentation vrEastShiftComponent = Variable("vrEastShiftComponent", 4, "East shift", "m");
        public static readonly VariableRepresentation vrNorthShiftComponent = Variable("vrNorthShiftComponent", 5, "North shift", "m");
        public static readonly VariableRepresentation vrElevation = Variable("vrElevation", 46, "Elevation", "m");
        public static readonly VariableRepresentation vrEquipmentWidth = Variable("vrEquipmentWidth", 47, "Equipment width", "m");
        /// <summary>
        /// The code is passed as written; Variable does not check that it names a unit.
        /// </summary>
        public static readonly VariableRepresentation vrEquipmentWidthRows = Variable("vrEquipmentWidthRows", 50, "Equipment width in rows", "row");
        public static readonly VariableRepresentation vrForageWetMassFlow = Variable("vrForageWetMassFlow", 9, "Forage wet mass flow", "kg1sec-1");
        public static readonly VariableRepresentation vrHarvestWetMassFlow = Variable("vrHarvestWetMassFlow", 51, "Harvest wet mass flow", "kg1sec-1", "lb1sec-1");
        public static readonly VariableRepresentation vrHeading = Variable("vrHeading", 11, "Heading", "arcdeg");
        public static readonly VariableRepresentation vrImplementInGroundTurnRadius = Variable("vrImplementInGroundTurnRadius", 12, "Implement in-ground turn radius", "m");
        public static readonly VariableRepresentation vrLateralRearConnectionPointToConnectionPointOffset = Variable("vrLateralRearConnectionPointToConnectionPointOffset", 13, "Lateral rear connection point to connection point offset", "m");
        public static readonly VariableRepresentation vrLatitude = Variable("vrLatitude", 14, "Latitude", "arcdeg");
        public static readonly VariableRepresentation vrLongitude = Variable("vrLongitude", 15, "Longitude", "arcdeg");
        /// <summary>
        /// vrPrescriptionRateMultiplier, vrProductIndex and vrYieldCalibration all take the "count"
        /// code, so their values carry that unit rather than none.
        /// </summary>
        public static readonly VariableRepresentation vrPrescriptionRateMultiplier = Variable("vrPrescriptionRateMultiplier", 16, "Prescription rate", "count");
        public static readonly VariableRepresentation vrProductIndex = Variable("vrProductIndex", 17, "Product index", "count");
        public static readonly VariableRepresentation vrRadialHeading = Variable("vrRadialHeading", 18, "Radial heading", "arcdeg");
        public static readonly VariableRepresentation vrRadiusOffset = Variable("vrRadiusOffset", 19, "Radius offset", "m");
        public static readonly VariableRepresentation vrRowWidth = Variable("vrRowWidth", 20, "Row width", "m");
        /// <summary>
        /// Tag 10 sits among tags 19 to 23 because it keeps the card's number; moving a field does
        /// not change its tag, but editing the tag changes which card data maps to it.
        /// </summary>
        public static readonly VariableRepresentation vrSpatialFieldArea = Variable("vrSpatialFieldArea", 10, "Field area", "ha", "ac");
        public static readonly VariableRepresentation vrTrackRowWidth = Variable("vrTrackRowWidth", 22, "Track row width", "m");
        public static readonly VariableRepresentation vrTrackSpacing = Variable("vrTrackSpacing", 23, "Track spacing", "m");
        public static readonly VariableRepresentation vrYieldCalibration = Variable("vrYieldCalibration", 24, "Yield calibration factor", "count");
        /// <summary>
        /// vrYieldWetMass and vrYieldWetMassForage share the same two unit codes but keep different
        /// tags (40 and 26), so a tag lookup keeps them apart.
        /// </summary>
        public static readonly VariableRepresentation vrYieldWetMass = Variable("vrYieldWetMass", 40, "Yield wet mass", "kg", "lb");
        public static readonly VariableRepresentation vrYieldWetMassForage = Variable("vrYieldWetMassForage", 26, "Forage yield wet mass", "kg", "lb");
        public static readonly VariableRepresentation vrChafferPositionMeasured = Variable("vrChafferPositionMeasured", 27, "Chaffer position", "mm");
        public static readonly VariableRepresentation vrSievePositionMeasured = Variable("vrSievePositionMeasured", 28, "Sieve position", "mm");
        public static readonly VariableRepresentation vrThreshingClearanceMeasured = Variable("vrThreshingClearanceMeasured", 29, "Threshing clearance", "mm");
        public static readonly VariableRepresentation vrImplementFrontOffset = Variable("vrImplementFrontOffset", 30, "Implement front offset", "m");
        public static readonly VariableRepresentation vrImplementLength = Variable("vrImplementLength", 52, "Implement length", "m");
        public static readonly VariableRepresentation vrImplementTurnRadius = Variable("vrImplementTurnRadius", 53, "Implement turn radius", "m");
        public static readonly VariableRepresentation vrMachineTurnRadius = Variable("vrMachineTurnRadius", 33, "Machine turn radius", "m");
        public static readonly VariableRepresentation vrInlineOffset = Variable("vrInlineOffset", 34, "Inline offset", "m");
        public static readonly VariableRepresentation vrLateralOffset = Variable("vrLateralOffset", 35, "Lateral offset", "m");
        public static readonly VariableRepresentation vrVerticalOffset = Variable("vrVerticalOffset", 56, "Vertical offset", "m");
        /// <summary>
        /// Latency has one unit code, so "sec" is its only default.
        /// </summary>
        public static readonly VariableRepresentation vrLatency = Variable("vrLatency", 37, "Latency", "sec");
        public static readonly VariableRepresentation vrPhysicalImplementWidth = Variable("vrPhysicalImplementWidth", 38, "Physical implement width", "m");
        public static readonly VariableRepresentation vrSectionWidth = Variable("vrSectionWidth", 39, "Section width", "m");
        /// <summary>
        /// Tags 31 and 32 keep the card's numbers for the two solution rates; each lists two codes,
        /// and the first is its default.
        /// </summary>
        public static readonly VariableRepresentation vrSolutionRateLiquid = Variable("vrSolutionRateLiquid", 31, "Solution rate (liquid)", "l1ha-1", "gal1ac-1");
        public static readonly VariableRepresentation vrSolutionRateMass = Variable("vrSolutionRateMass", 32, "Solution rate (mass)", "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrSeedRateMassMetered = Variable("vrSeedRateMassMetered", 42, "Seed rate by mass", "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrGPSAccuracy = Variable("vrGPSAccuracy", 43, "GPS accuracy", "m");
        public static readonly VariableRepresentation vrGPSVerticalAccuracy = Variable("vrGPSVerticalAccuracy", 57, "GPS vertical accuracy", "m");
        /// <summary>
        /// At 81 this is the highest variable tag, still well below the defined tags that start at
        /// 1001.
        /// </summary>
        public static readonly VariableRepresentation vrVehicleSpeed = Variable("vrVehicleSpeed", 81, "Vehicle speed", "km1hr-1", "mi1hr-1");
        public static readonly VariableRepresentation vrCropWeightBale = Variable("vrCropWeightBale", 7, "Crop weight per bale", "kg1bale-1");
        public static readonly VariableRepresentation vrCropWeightBushel = Variable("vrCropWeightBushel", 8, "Crop weight per bushel", "kg1bu-1", "lb1bu-1");
        /// <summary>
        /// Last variable field; every tag above is unique, and the defined fields below start at
        /// 1001, so no variable tag clashes with a defined one.
        /// </summary>
        public static readonly VariableRepresentation vrStandardPayableMoisture = Variable("vrStandardPayableMoisture", 75, "Standard payable moisture", "prcnt");

        /// <summary>
        /// Members are passed in the order EnumerationMembers will enumerate them, so reordering
        /// the arguments changes that order but not any lookup by id or tag.
        /// </summary>
        public static readonly DefinedRepresentation dtABLineSaveMethod = Defined("dtABLineSaveMethod", 1001, "A-B line save method",
            DefinedTypeEnumerationInstanceList.dtiABLineMethodBPoint);
        public static readonly DefinedRepresentation dtCircleSaveMethod = Defined("dtCircleSaveMethod", 1002, "Circle save method",
            DefinedTypeEnumerationInstanceList.dtiCircleMethodDriving);
        /// <summary>
        /// Worked lookup: dtLateralOffsetType.EnumerationMembers[7] and ["dtiLateralRight"] both
        /// give dtiLateralRight, while [3] gives null, because the tag 3 belongs to a member of
        /// dtNonSteeringAxleLocation.
        /// </summary>
        public static readonly DefinedRepresentation dtLateralOffsetType = Defined("dtLateralOffsetType", 1003, "Lateral offset type",
            DefinedTypeEnumerationInstanceList.dtiLateralCenter, DefinedTypeEnumerationInstanceList.dtiLateralLeft, DefinedTypeEnumerationInstanceList.dtiLateralRight);
        public static readonly DefinedRepresentation dtNonSteeringAxleLocation = Defined("dtNonSteeringAxleLocation", 1005, "Non-steering axle location",
            DefinedTypeEnumerationInstanceList.dtiFrontAxle, DefinedTypeEnumerationInstanceList.dtiRearAxle);
        public static readonly DefinedRepresentation dtOperationClass = Defined("dtOperationClass", 1007, "Operation class",
            DefinedTypeEnumerationInstanceList.dtiApplication, DefinedTypeEnumerationInstanceList.dtiHarvest, DefinedTypeEnumerationInstanceList.dtiSeeding, DefinedTypeEnumerationInstanceList.dtiTillage, DefinedTypeEnumerationInstanceList.dtiOther);
        public static readonly DefinedRepresentation dtRecordingStatus = Defined("dtRecordingStatus", 1009, "Recording status",
            DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn, DefinedTypeEnumerationInstanceList.dtiRecordingStatusOff);
        public static readonly DefinedRepresentation dtHitchType = Defined("dtHitchType", 1011, "Hitch type",
            DefinedTypeEnumerationInstanceList.dtiDrawbar, DefinedTypeEnumerationInstanceList.dtiThreePoint, DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint, DefinedTypeEnumerationInstanceList.dtiRearTwoPoint, DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch);
        /// <summary>
        /// The nine signal-type members have tags 15 to 22 and 5131; EnumerationMembers[23] here
        /// gives null even though dtiDrawbar carries 23, since it belongs to dtHitchType.
        /// </summary>
        public static readonly DefinedRepresentation dtSignalType = Defined("dtSignalType", 1028, "GPS signal type",
            DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown, DefinedTypeEnumerationInstanceList.dtiSignalTypeNoDiff, DefinedTypeEnumerationInstanceList.dtiSignalTypeDigitized, DefinedTypeEnumerationInstanceList.dtiSignalTypeWAAS, DefinedTypeEnumerationInstanceList.dtiSignalTypeSF1, DefinedTypeEnumerationInstanceList.dtiSignalTypeSF2, DefinedTypeEnumerationInstanceList.dtiSignalTypeRTK, DefinedTypeEnumerationInstanceList.dtiSignalTypeRTKX, DefinedTypeEnumerationInstanceList.dtiSignalTypeBoundary);

        /// <summary>
        /// Takes any number of unit codes through params; every call here passes at least one, so
        /// UnitOfMeasureDefaults is never empty for these fields.
        /// </summary>
        private static VariableRepresentation Variable(string domainId, int domainTag, string description, params string[] unitCodes)
        {
            var representation = new VariableRepresentation { DomainId = domainId, DomainTag = domainTag, Description = description };
            // Select is lazy, so each code is looked up while AddRange walks the sequence, during
            // static initialization; the result of UnitOfMeasures[x] is stored unchecked, and the
            // order of the codes becomes the order of preference. If that lookup throws, the
            // exception surfaces as a TypeInitializationException on first use of any member of
            // this class.
            representation.UnitOfMeasureDefaults.AddRange(unitCodes.Select(x => new UnitOfMeasurePreference { UnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[x] }));
            return representation;
        }

        /// <summary>
        /// The members must be non-null with a non-null DomainId, since KeyedList.Add reads the key
        /// and uses it as a dictionary key; the fields of DefinedTypeEnumerationInstanceList are
        /// initialized before this reads them.
        /// </summary>
        private static DefinedRepresentation Defined(string domainId, int domainTag, string description, params EnumerationMember[] members)
        {
            var representation = new DefinedRepresentation { DomainId = domainId, DomainTag = domainTag, Description = description };
            // Members are added one at a time in argument order, and that is the order
            // EnumerationMembers enumerates.
            foreach (var member in members)
            {
                // DomainTag is an int, so the tag selector always has a value and every member is
                // indexed by tag as well as by id; a repeated id or tag would replace the earlier
                // member in that lookup while both stayed in the enumeration.
                representation.EnumerationMembers.Add(member);
            }

            return representation;
        }
    }
}
