/*
 * Converts an object-model ImplementSettings into its CardModel counterpart one field at a time.
 * Numbers go through VariableNumberConverter and the hitch type goes through
 * DefinedTypeValueConverter. Offsets go to the injected IImplementOffsetsMapper. The two
 * distance-choice fields go through a private helper that picks the target subtype from the
 * runtime type of the source. A null settings object or a null distance choice yields null rather
 * than an exception.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ImplementSettingsMapper : IImplementSettingsMapper
    {
        private readonly IImplementOffsetsMapper _implementOffsetsMapper;

        /// <summary>
        /// The parameterless constructor passes a new ImplementOffsetsMapper to the injecting
        /// constructor.
        /// </summary>
        public ImplementSettingsMapper()
            : this(new ImplementOffsetsMapper())
        {
        }

        public ImplementSettingsMapper(IImplementOffsetsMapper implementOffsetsMapper)
        {
            _implementOffsetsMapper = implementOffsetsMapper;
        }

        public ImplementSettings Map(global::RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementSettings implementSettings)
        {
            if (implementSettings == null)
            {
                return null;
            }

            return new ImplementSettings
            {
                HitchType = DefinedTypeValueConverter.Convert(implementSettings.HitchType),
                InGroundTurnRadius = VariableNumberConverter.Convert(implementSettings.InGroundTurnRadius),
                PhysicalImplementWidth = VariableNumberConverter.Convert(implementSettings.PhysicalImplementWidth),
                TrackSpacing = MapDistanceChoice(implementSettings.TrackSpacing),
                ImplementWidth = MapDistanceChoice(implementSettings.ImplementWidth),
                Offsets = _implementOffsetsMapper.Map(implementSettings.Offsets),
            };
        }

        /// <summary>
        /// Keeps the subtype when converting. A source Distance becomes a target Distance with only
        /// Width set. Any other non-null choice is handled as a RowDistance and becomes a target
        /// RowDistance with both Width and NumberOfRows.
        /// </summary>
        private static DistanceChoice MapDistanceChoice(global::RallaRia.CommonDataFramework.ObjectModel.Setup
            .DistanceChoice distanceChoice)
        {
            if (distanceChoice == null)
            {
                return null;
            }

            if (distanceChoice is global::RallaRia.CommonDataFramework.ObjectModel.Setup.Distance)
            {
                return MapDistance<global::RallaRia.CommonDataFramework.ObjectModel.Setup.DistanceChoice, Distance>(distanceChoice);
            }
            
            // Every non-null choice that is not a Distance must be a RowDistance, because any
            // other subtype makes this cast throw InvalidCastException.
            var rowDistance = (global::RallaRia.CommonDataFramework.ObjectModel.Setup.RowDistance)distanceChoice;
            var rowDistanceProto = MapDistance<global::RallaRia.CommonDataFramework.ObjectModel.Setup.RowDistance, RowDistance>(rowDistance);
            // NumberOfRows is set after MapDistance because that generic helper only knows the
            // Width shared by all DistanceChoice types.
            rowDistanceProto.NumberOfRows = VariableNumberConverter.Convert(rowDistance.NumberOfRows);
            return rowDistanceProto;
        }

        /// <summary>
        /// Creates a TTo through its parameterless constructor, which is why the new() constraint
        /// is needed. It copies only Width, so callers must add any subtype-specific fields
        /// afterwards.
        /// </summary>
        private static TTo MapDistance<TFrom, TTo>(TFrom distanceChoice) where TFrom : global::RallaRia.CommonDataFramework.ObjectModel.Setup.DistanceChoice where TTo : DistanceChoice, new()
        {
            if (distanceChoice == null)
            {
                return null;
            }

            return new TTo
            {
                Width = VariableNumberConverter.Convert(distanceChoice.Width)
            };
        }
    }
}
