// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    /// <summary>
    /// The representations of the representation system.
    /// </summary>
    public static class RepresentationInstanceList
    {
        /// <summary>
        /// This stub lists only these twenty-four representations, and RepresentationManager builds
        /// its collection by reflecting over these public static fields, so a lookup by any other
        /// code gives null here; the ADAPT library defines many more representations than these.
        /// </summary>
        public static readonly EnumeratedRepresentation dtPersonRole = new EnumeratedRepresentation("dtPersonRole", "Person role");

        public static readonly EnumeratedRepresentation dtRecordingStatus = new EnumeratedRepresentation("dtRecordingStatus", "Recording status");

        public static readonly NumericRepresentation vrDistanceTraveled = new NumericRepresentation("vrDistanceTraveled", "Distance traveled", "m", "ft");

        public static readonly NumericRepresentation vrEastShiftComponent = new NumericRepresentation("vrEastShiftComponent", "East shift component", "m", "ft");

        public static readonly NumericRepresentation vrNorthShiftComponent = new NumericRepresentation("vrNorthShiftComponent", "North shift component", "m", "ft");

        public static readonly NumericRepresentation vrEquipmentWidth = new NumericRepresentation("vrEquipmentWidth", "Equipment width", "m", "ft");

        public static readonly NumericRepresentation vrHeading = new NumericRepresentation("vrHeading", "Heading", "arcdeg", "arcdeg");

        public static readonly NumericRepresentation vrHorizontalProfileGridSize = new NumericRepresentation("vrHorizontalProfileGridSize", "Horizontal profile grid size", "m", "ft");

        public static readonly NumericRepresentation vrVerticalProfileGridSize = new NumericRepresentation("vrVerticalProfileGridSize", "Vertical profile grid size", "m", "ft");

        public static readonly NumericRepresentation vrImplementFrontOffset = new NumericRepresentation("vrImplementFrontOffset", "Implement front offset", "m", "ft");

        public static readonly NumericRepresentation vrImplementLength = new NumericRepresentation("vrImplementLength", "Implement length", "m", "ft");

        public static readonly NumericRepresentation vrImplementVerticalReceiverToCuttingEdgeOffset = new NumericRepresentation("vrImplementVerticalReceiverToCuttingEdgeOffset", "Vertical receiver to cutting edge offset", "m", "ft");

        public static readonly NumericRepresentation vrInlineConnectionPointToReceiverOffset = new NumericRepresentation("vrInlineConnectionPointToReceiverOffset", "Inline connection point to receiver offset", "m", "ft");

        public static readonly NumericRepresentation vrInlineOffset = new NumericRepresentation("vrInlineOffset", "Inline offset", "m", "ft");

        public static readonly NumericRepresentation vrInlineRearConnectionPointToConnectionPointOffset = new NumericRepresentation("vrInlineRearConnectionPointToConnectionPointOffset", "Inline rear connection point to connection point offset", "m", "ft");

        public static readonly NumericRepresentation vrLateralConnectionPointToReceiverOffset = new NumericRepresentation("vrLateralConnectionPointToReceiverOffset", "Lateral connection point to receiver offset", "m", "ft");

        public static readonly NumericRepresentation vrLateralOffset = new NumericRepresentation("vrLateralOffset", "Lateral offset", "m", "ft");

        public static readonly NumericRepresentation vrVerticalOffset = new NumericRepresentation("vrVerticalOffset", "Vertical offset", "m", "ft");

        public static readonly NumericRepresentation vrLatitude = new NumericRepresentation("vrLatitude", "Latitude", "arcdeg", "arcdeg");

        public static readonly NumericRepresentation vrMachineTurnRadius = new NumericRepresentation("vrMachineTurnRadius", "Machine turn radius", "m", "ft");

        public static readonly NumericRepresentation vrProductIndex = new NumericRepresentation("vrProductIndex", "Product index", "count", "count");

        public static readonly NumericRepresentation vrReportedFieldArea = new NumericRepresentation("vrReportedFieldArea", "Reported field area", "ha", "ac");

        public static readonly NumericRepresentation vrRowWidth = new NumericRepresentation("vrRowWidth", "Row width", "cm", "in");

        public static readonly NumericRepresentation vrYieldWetMassFlow = new NumericRepresentation("vrYieldWetMassFlow", "Yield wet mass flow", "kg1sec-1", "lb1sec-1");
    }
}
