/*
 * Declares many of the card model's data classes: guidance line lists, headland groups, implement
 * and machine settings and offsets, legends, operations, points, prescription layers and products.
 * Every class holds only get/set properties with no logic, validation or defaults, so lists start
 * as null and non-nullable numbers start as 0 until a reader fills them. Measured quantities use
 * VariableNumberRepresentation and enumerated choices use DefinedValueRepresentation, so units and
 * codes travel as strings alongside the values. Settings nest from ImplementSettings through
 * ImplementOffsets to ReferencePoint, and from MachineSettings through MachineOffsets to
 * ConnectionDistance.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    /// <summary>
    /// Has no members; an instance carries only its type.
    /// </summary>
    public class CheckDigit
    {
    }

    /// <summary>
    /// A position given as an easting and a northing within a numbered zone; unlike Point, it
    /// stores no latitude or longitude.
    /// </summary>
    public class UtmPoint
    {
        public double Easting { get; set; }

        public double Northing { get; set; }

        public int Zone { get; set; }
    }

    /// <summary>
    /// Keeps the four kinds of guidance line, each kind in its own list; any of these lists is null
    /// until it is assigned.
    /// </summary>
    public class Guidance
    {
        public List<ABCurve> AbCurves { get; set; }

        public List<ABLine> ABLines { get; set; }

        public List<CurvedTrackedLine> CurvedTrackedLines { get; set; }

        public List<CircleTrack> CircleTracks { get; set; }
    }

    /// <summary>
    /// A SpatialItem holding exterior and interior headland offsets and three independent bool
    /// flags.
    /// </summary>
    public class HeadlandGroup : SpatialItem
    {
        public VariableNumberRepresentation ExteriorHeadlandOffset { get; set; }

        public VariableNumberRepresentation InteriorHeadlandOffset { get; set; }

        public bool IsTurnPredictor { get; set; }

        public bool IsDrivenExterior { get; set; }

        public bool IsInterior { get; set; }

        /// <summary>
        /// A plain int key that VariableInfo-style lookups share by name with
        /// VarietyInfo.ShapeLookupId; nothing in this class resolves it.
        /// </summary>
        public int ShapeLookupId { get; set; }
    }

    /// <summary>
    /// Wraps a raw byte array so that an image can be passed around as one object; BackgroundImage
    /// and ReferenceLayer both use it.
    /// </summary>
    public class ImageByteArray
    {
        public byte[] Bytes { get; set; }
    }

    /// <summary>
    /// Holds implement automation options: skip pattern, coverage settings, turn radius, end-turn
    /// offset, skipped track count, and a pair of headland and passable boundary sequences.
    /// </summary>
    public class ImplementAutomationSettings
    {
        public DefinedValueRepresentation SkipPattern { get; set; }

        public DefinedValueRepresentation HeadLandCoverageSetting { get; set; }

        public DefinedValueRepresentation PassibleCoverageSetting { get; set; }

        public VariableNumberRepresentation TurnRadius { get; set; }

        public VariableNumberRepresentation EndTurnOffset { get; set; }

        /// <summary>
        /// Nullable, so a count that was never set differs from zero skipped tracks.
        /// </summary>
        public int? NumberOfSkippedTracks { get; set; }

        public AutomationSettingsBoundarySequence BoundarySequence { get; set; }
    }

    /// <summary>
    /// An offset point given as lateral and inline distances, with the lateral offset's type held
    /// as a defined value; ImplementOffsets uses it for ControlPoint and RearConnectionPointOffset.
    /// </summary>
    public class ReferencePoint
    {
        public VariableNumberRepresentation LateralOffset { get; set; }

        public DefinedValueRepresentation LateralOffsetType { get; set; }

        public VariableNumberRepresentation InlineOffset { get; set; }
    }

    /// <summary>
    /// Adds the vertical distance from receiver to cutting edge to the lateral and inline offsets
    /// inherited from ReferencePoint.
    /// </summary>
    public class ImplementOffsetReceiverPoint : ReferencePoint
    {
        public VariableNumberRepresentation VerticalReceiverToCuttingEdgeOffset { get; set; }
    }

    /// <summary>
    /// Collects the implement's length, front offset, vertical cutting-edge-to-ground offset, and
    /// three reference points.
    /// </summary>
    public class ImplementOffsets
    {
        public VariableNumberRepresentation ImplementLength { get; set; }

        public VariableNumberRepresentation FrontOffset { get; set; }

        public VariableNumberRepresentation VerticalCuttingEdgeToInGroundOffset { get; set; }

        public ReferencePoint ControlPoint { get; set; }

        public ReferencePoint RearConnectionPointOffset { get; set; }

        public ImplementOffsetReceiverPoint ReceiverPoint { get; set; }
    }

    /// <summary>
    /// Root of the implement settings tree: physical width, hitch type, in-ground turn radius,
    /// offsets, and an implement width and a track spacing.
    /// </summary>
    public class ImplementSettings
    {
        public VariableNumberRepresentation PhysicalImplementWidth { get; set; }

        public DefinedValueRepresentation HitchType { get; set; }

        public VariableNumberRepresentation InGroundTurnRadius { get; set; }

        /// <summary>
        /// Typed as DistanceChoice, so it may hold a Distance or a RowDistance; a caller must check
        /// the runtime type before it can read NumberOfRows.
        /// </summary>
        public DistanceChoice ImplementWidth { get; set; }

        public DistanceChoice TrackSpacing { get; set; }

        public ImplementOffsets Offsets { get; set; }
    }

    /// <summary>
    /// One legend entry; StringLegend adds a text label and RangedLegend adds a numeric range.
    /// </summary>
    public class Legend
    {
        public System.Drawing.Color Color { get; set; }

        /// <summary>
        /// Color and Argb are stored separately, and nothing here derives one from the other; for
        /// example, setting Argb leaves Color unchanged.
        /// </summary>
        public int Argb { get; set; }

        public string UnitOfMeasureDomainId { get; set; }
    }

    /// <summary>
    /// Holds on and off look-ahead times for one setup, identified by its operation class and by
    /// ISOName, tank name and config name strings.
    /// </summary>
    public class LookAheadTimes
    {
        public VariableNumberRepresentation OnTime { get; set; }

        public VariableNumberRepresentation OffTime { get; set; }

        public DefinedValueRepresentation OperationClass { get; set; }

        public string ISOName { get; set; }

        public string TankName { get; set; }

        public string ConfigName { get; set; }
    }

    public class MachineAutomationSettings
    {
        public VariableNumberRepresentation TurnRadius { get; set; }

        /// <summary>
        /// Stored as a byte, so TurnSensitivity can only range from 0 to 255.
        /// </summary>
        public byte TurnSensitivity { get; set; }
    }

    /// <summary>
    /// A machine model with its ModelId, MachineType, MachineDefinition and the function type
    /// choices it offers.
    /// </summary>
    public class MachineModel : UniqueEntity
    {
        public List<DefinedValueRepresentation> FunctionTypeChoices { get; set; }

        public MachineDefinition MachineDefinition { get; set; }

        public MachineType MachineType { get; set; }

        /// <summary>
        /// A plain int, separate from the identity members inherited from UniqueEntity.
        /// </summary>
        public int ModelId { get; set; }
    }

    /// <summary>
    /// Machine offsets: receiver offset, GPS-to-non-steering-axle offset, receiver vertical offset,
    /// axle location and lateral offset type, plus a list of connection distances.
    /// </summary>
    public class MachineOffsets
    {
        public VariableNumberRepresentation ReceiverOffset { get; set; }

        public VariableNumberRepresentation GPSToNonSteeringAxleOffset { get; set; }

        public VariableNumberRepresentation MachineReceiverVerticalOffset { get; set; }

        public DefinedValueRepresentation NonSteeringAxleLocation { get; set; }

        public DefinedValueRepresentation LateralOffsetType { get; set; }

        public List<ConnectionDistance> ConnectionDistances { get; set; }
    }

    public class MachineSettings
    {
        public DefinedValueRepresentation HitchType { get; set; }

        public MachineOffsets Offsets { get; set; }
    }

    /// <summary>
    /// Holds four VariableNumberRepresentation edges: north, east, south and west.
    /// </summary>
    public class MBR
    {
        public VariableNumberRepresentation North { get; set; }

        public VariableNumberRepresentation East { get; set; }

        public VariableNumberRepresentation South { get; set; }

        public VariableNumberRepresentation West { get; set; }
    }

    /// <summary>
    /// A UniqueEntity with a numeric value, a TimeRecordType, session and node string ids, and
    /// start and end dates.
    /// </summary>
    public class NonLogTime : UniqueEntity
    {
        public VariableNumberRepresentation Value { get; set; }

        public TimeRecordType TimeRecordType { get; set; }

        public string SessionId { get; set; }

        public string NodeId { get; set; }

        /// <summary>
        /// These dates are non-nullable, so an unset date reads as DateTime.MinValue; no rule here
        /// ties EndDate to StartDate.
        /// </summary>
        public System.DateTime StartDate { get; set; }

        public System.DateTime EndDate { get; set; }
    }

    /// <summary>
    /// One operation with its operation class, int Id and GroupId, its operation values and the
    /// ProductUse it applies.
    /// </summary>
    public class Operation
    {
        public DefinedValueRepresentation OperationClass { get; set; }

        public int Id { get; set; }

        public int GroupId { get; set; }

        public List<OperationValue> OperationValues { get; set; }

        public ProductUse ProductUse { get; set; }
    }

    /// <summary>
    /// Can hold a value in up to three forms: a defined value, a variable number or a user-defined
    /// type instance; nothing here requires exactly one of them to be set.
    /// </summary>
    public class OperationValue
    {
        public DefinedValueRepresentation DefinedValue { get; set; }

        public VariableNumberRepresentation VariableNumber { get; set; }

        public UserDefinedTypeInstance UserDefinedTypeInstance { get; set; }
    }

    /// <summary>
    /// A geographic point given as latitude and longitude doubles, with a slope that is null when
    /// none is given.
    /// </summary>
    public class Point
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double? Slope { get; set; }
    }

    /// <summary>
    /// A prescription as a SpatialItem: rates for out-of-field and loss of GPS, minimum and maximum
    /// rates, the Product, the list of rates, and strings for units and representation.
    /// </summary>
    public class PrescriptionLayer : SpatialItem
    {
        public VariableNumberRepresentation OutOfFieldRate { get; set; }

        public VariableNumberRepresentation LossOfGPSRate { get; set; }

        public VariableNumberRepresentation MinimumRate { get; set; }

        public VariableNumberRepresentation MaximmumRate { get; set; }

        public Product Product { get; set; }

        /// <summary>
        /// Plain doubles that carry no units; the two unit-of-measure strings below name the units
        /// as text.
        /// </summary>
        public List<double> Rates { get; set; }

        public string SourceUnitOfMeasure { get; set; }

        public string TargetUnitOfMeasure { get; set; }

        public string VariableRepresentation { get; set; }
    }

    public class ProductDetails : UniqueEntity
    {
        public VariableNumberRepresentation Value { get; set; }

        public DefinedValueRepresentation Type { get; set; }
    }

    /// <summary>
    /// A mix made of a carrier and its components, each with its own solution rate, plus an overall
    /// solution rate, a MaterialClassification and a nullable lock flag.
    /// </summary>
    public class ProductMix : UniqueEntity
    {
        public VariableNumberRepresentation SolutionRate { get; set; }

        public ProductMixComponent Carrier { get; set; }

        public List<ProductMixComponent> Components { get; set; }

        /// <summary>
        /// Not nullable here, unlike EpaProduct.MaterialClassification, so a mix that never sets it
        /// reads as the type's default value.
        /// </summary>
        public MaterialClassification MaterialClassification { get; set; }

        public bool? IsLocked { get; set; }
    }

    /// <summary>
    /// One part of a ProductMix: an EpaProduct and its solution rate.
    /// </summary>
    public class ProductMixComponent
    {
        public VariableNumberRepresentation SolutionRate { get; set; }

        public EpaProduct Product { get; set; }
    }

    /// <summary>
    /// Groups the product lists by kind, with one list for each product class.
    /// </summary>
    public class Products
    {
        public List<Chemical> Chemicals { get; set; }

        public List<CropVariety> CropVarieties { get; set; }

        public List<Fertilizer> Fertilizers { get; set; }

        public List<ProductMix> ProductMixes { get; set; }

        public List<TankFillCalculatorMix> TankFillCalculatorMixes { get; set; }
    }

    /// <summary>
    /// Has no members.
    /// </summary>
    public class ProjectedTrackGuidance
    {
    }

    public class RowDistance : DistanceChoice
    {
        /// <summary>
        /// Held as a VariableNumberRepresentation, so the row count is a double, for example 12.0,
        /// rather than an int.
        /// </summary>
        public VariableNumberRepresentation NumberOfRows { get; set; }
    }
}
