using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Translates ADAPT Reference Points and Machine Configurations into an ObjectModel Offset Type.
    /// </summary>
    public class OffsetMapper : IOffsetMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public OffsetMapper()
            : this(new VariableNumberMapper())
        {
        }

        public OffsetMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        /// <summary>
        /// Converts a reference point into an offset type.
        /// Returns null if the reference point is null.
        /// </summary>
        /// <param name="referencePoint">An ADAPT ReferencePoint object.</param>
        /// <returns>An ObjectModel Offset object or null</returns>
        public Offset Map(ReferencePoint referencePoint)
        {
            if (referencePoint == null)
            {
                return null;
            }

            // X maps to inline, Y to lateral and Z to height.
            var offset = new Offset
            {
                Height = _variableNumberMapper.Map(referencePoint.ZOffset),
                InlineOffset = _variableNumberMapper.Map(referencePoint.XOffset),
                LateralOffset = _variableNumberMapper.Map(referencePoint.YOffset),
            };

            // Height carries the opposite sign to the ADAPT Z offset. For example, a ZOffset of
            // -2.5 gives a Height of 2.5. The flip only applies when the Z value mapped to
            // non-null.
            if (offset.Height != null)
            {
                offset.Height.SourceValue *= -1;
            }

            return offset;
        }


        /// <summary>
        /// Converts a machine configuration reference point into an offset type.
        /// Returns null if the reference point is null.
        /// </summary>
        /// <param name="machineConfiguration">An ADAPT MachineConfiguration object.</param>
        /// <returns>An ObjectModel Offset object or null</returns>
        public Offset Map(MachineConfiguration machineConfiguration)
        {
            if (machineConfiguration == null)
            {
                return null;
            }

            // GPS receiver offsets use the same X, Y and Z mapping as reference points.
            var offset = new Offset
            {
                Height = _variableNumberMapper.Map(machineConfiguration.GpsReceiverZOffset),
                InlineOffset = _variableNumberMapper.Map(machineConfiguration.GpsReceiverXOffset),
                LateralOffset = _variableNumberMapper.Map(machineConfiguration.GpsReceiverYOffset),
            };

            // The receiver Z offset is sign-flipped as well, so a GpsReceiverZOffset of 1.2 gives
            // a Height of -1.2.
            if (offset.Height != null)
            {
                offset.Height.SourceValue *= -1;
            }

            return offset;
        }
    }
}
