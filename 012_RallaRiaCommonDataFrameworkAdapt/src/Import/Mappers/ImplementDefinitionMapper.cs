/*
 * Builds the implement settings part of the setup model from an ADAPT implement configuration and
 * the catalog it belongs to. Map first rejects a configuration that is null or has none of its
 * checked properties set. It then passes offsets and scalar values to the injected mappers, looks
 * up the configuration's connector and that connector's hitch point in the catalog, and assembles
 * an ImplementDefinition. Track spacing and implement width each become a plain Distance or a
 * RowDistance according to their representation, with a row count derived from the physical width.
 * The hitch type comes from the hitch point plus the sign of the mapped control point's inline
 * offset.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ImplementDefinitionMapper : IImplementDefinitionMapper
    {
        private readonly IImplementOffsetsMapper _implementOffsetsMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IHitchTypeConverter _hitchTypeConverter;

        /// <summary>
        /// Wires the concrete offsets, number and hitch type implementations; the second
        /// constructor lets callers supply their own.
        /// </summary>
        public ImplementDefinitionMapper()
            : this(new ImplementOffsetsMapper(), new VariableNumberMapper(), new HitchTypeConverter())
        {
        }

        public ImplementDefinitionMapper(IImplementOffsetsMapper implementOffsetsMapper, IVariableNumberMapper variableNumberMapper, IHitchTypeConverter hitchTypeConverter)
        {
            _implementOffsetsMapper = implementOffsetsMapper;
            _variableNumberMapper = variableNumberMapper;
            _hitchTypeConverter = hitchTypeConverter;
        }

        public ImplementDefinition Map(Catalog catalog, ImplementConfiguration implementConfiguration)
        {
            // A configuration whose checked properties are all empty yields null rather than an
            // ImplementDefinition whose settings are all null.
            if (implementConfiguration == null || ImplementConfigurationPropertiesAreNull(implementConfiguration))
                return null;

            // Offsets are mapped before the settings are built because GetHitchType reads the
            // mapped control point from them.
            var offsets = _implementOffsetsMapper.Map(implementConfiguration);

            // Mapped once and shared: the physical width is stored as is and is also the dividend
            // for both row counts.
            var physicalImplementWidth = _variableNumberMapper.Map(implementConfiguration.PhysicalWidth);

            // SingleOrDefault throws if the catalog holds more than one connector for this
            // configuration and gives null when there is none. With no connector the hitch point
            // is null too, and the converter then receives null.
            var connector = catalog.Connectors.SingleOrDefault(x => x.DeviceConfigurationId == implementConfiguration.Id.ReferenceId);
            var hitchPoint = connector != null ? catalog.HitchPoints.SingleOrDefault(x => x.Id.ReferenceId == connector.HitchPointId) : null;

            return new ImplementDefinition
                {
                    ImplementSettings = new ImplementSettings
                        {
                            InGroundTurnRadius = _variableNumberMapper.Map(implementConfiguration.InGroundTurnRadius, RepresentationInstanceList.vrImplementInGroundTurnRadius),
                            TrackSpacing = GetTrackSpacing(implementConfiguration.TrackSpacing, physicalImplementWidth),
                            ImplementWidth = GetImplementWidth(implementConfiguration.Width, physicalImplementWidth),
                            PhysicalImplementWidth = physicalImplementWidth,
                            Offsets = offsets,
                            HitchType = GetHitchType(hitchPoint, offsets)
                        }
                };
        }

        /// <summary>
        /// True only when every listed value is null, the description is null or empty, and Offsets
        /// is null or has no entries. A single set value makes the configuration mappable.
        /// </summary>
        private bool ImplementConfigurationPropertiesAreNull(ImplementConfiguration implementConfiguration)
        {
            return implementConfiguration.ControlPoint == null &&
                   string.IsNullOrEmpty(implementConfiguration.Description) &&
                   implementConfiguration.GPSReceiverZOffset == null &&
                   implementConfiguration.ImplementLength == null &&
                   implementConfiguration.InGroundTurnRadius == null &&
                   (implementConfiguration.Offsets == null || !implementConfiguration.Offsets.Any()) &&
                   implementConfiguration.PhysicalWidth == null &&
                   implementConfiguration.TrackSpacing == null &&
                   implementConfiguration.VerticalCuttingEdgeZOffset == null &&
                   implementConfiguration.Width == null &&
                   implementConfiguration.YOffset == null;
        }

        /// <summary>
        /// Chooses the width shape from the mapped representation. Equipment width gives a plain
        /// Distance, and row width or width in rows gives a RowDistance with a derived row count.
        /// Any other representation drops the width by returning null.
        /// </summary>
        private DistanceChoice GetImplementWidth(NumericRepresentationValue width, VariableNumber physicalImplementWidth)
        {
            var implementWidth = _variableNumberMapper.Map(width);

            if (implementWidth == null)
                return null;

            if(implementWidth.Representation == RepresentationInstanceList.vrEquipmentWidth)
                return new Distance
                {
                    Width = implementWidth
                };

            if (implementWidth.Representation == RepresentationInstanceList.vrRowWidth ||
                implementWidth.Representation == RepresentationInstanceList.vrEquipmentWidthRows)
                return new RowDistance
                    {
                        Width = implementWidth,
                        NumberOfRows = GetImplementWidthNumberOfRows(implementWidth, physicalImplementWidth),
                    };

            return null;
        }

        private VariableNumber GetImplementWidthNumberOfRows(VariableNumber implementWidth, VariableNumber physicalImplementWidth)
        {
            if (physicalImplementWidth == null || implementWidth == null)
                return null;

            // Puts the width into the physical width's unit so the division below compares like
            // units. SetTarget is called on the same instance that GetImplementWidth stores as
            // Width.
            implementWidth.SetTarget(physicalImplementWidth.SourceUnitOfMeasure);

            // Floor drops a partial row: a physical width of 12 m over a row width of 0.76 m gives
            // 15.79, stored as 15 rows.
            var numberOfRows = (int)Math.Floor(physicalImplementWidth.SourceValue / implementWidth.TargetValue);

            return new VariableNumber(RepresentationInstanceList.vrEquipmentWidthRows, UnitSystemManager.Instance.UnitOfMeasures["row"], numberOfRows);
        }

        /// <summary>
        /// Same choice as GetImplementWidth. The track spacing representation gives a plain
        /// Distance, and row width or track row width gives a RowDistance; anything else returns
        /// null.
        /// </summary>
        private DistanceChoice GetTrackSpacing(NumericRepresentationValue adaptTrackSpacing, VariableNumber physicalImplementWidth)
        {

            var trackSpacing = _variableNumberMapper.Map(adaptTrackSpacing);

            if (trackSpacing == null)
                return null;

            if (trackSpacing.Representation == RepresentationInstanceList.vrTrackSpacing)
                return new Distance
                    {
                        Width = trackSpacing
                    };

            if (trackSpacing.Representation == RepresentationInstanceList.vrRowWidth ||
                trackSpacing.Representation == RepresentationInstanceList.vrTrackRowWidth)
                return new RowDistance
                    {
                        Width = trackSpacing,
                        NumberOfRows = GetTrackSpacingNumberOfRows(trackSpacing, physicalImplementWidth),
                    };

            return null;
        }

        private VariableNumber GetTrackSpacingNumberOfRows(VariableNumber trackSpacing, VariableNumber physicalImplementWidth)
        {
            if (trackSpacing == null || physicalImplementWidth == null)
                return null;

            trackSpacing.SetTarget(physicalImplementWidth.SourceUnitOfMeasure);

            // Physical width over track spacing, floored: 9 m over 2 m gives 4.5, stored as 4. The
            // result is tagged with the equipment width in rows representation and the row unit.
            var numberOfRows = (int)Math.Floor(physicalImplementWidth.SourceValue / trackSpacing.TargetValue);

            return new VariableNumber(RepresentationInstanceList.vrEquipmentWidthRows, UnitSystemManager.Instance.UnitOfMeasures["row"], numberOfRows);
        }

        private DefinedTypeValue GetHitchType(HitchPoint hitchPoint, ImplementOffsets offsets)
        {
            // Stays false when there are no offsets or no control point, so the converter then
            // treats the hitch point as not oriented toward the control point.
            var hitchPointOrientsTowardControlPoint = false;
            if (offsets != null && offsets.ControlPoint != null)
            {
                // A zero inline offset counts as oriented toward the control point; only a
                // negative value leaves the flag false.
                hitchPointOrientsTowardControlPoint = offsets.ControlPoint.InlineOffset.SourceValue >= 0;
            }

            return _hitchTypeConverter.Convert(hitchPoint, hitchPointOrientsTowardControlPoint);
        }
    }
}
