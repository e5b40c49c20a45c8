/*
 * Converts an offset into a reference point by mapping each of its three distances through the
 * shared numeric representation value mapper. The height component has its sign reversed on the
 * way out.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class OffsetMapper : IOffsetMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        /// <summary>
        /// Uses a new numeric representation value mapper. The other constructor lets callers pass
        /// in their own.
        /// </summary>
        public OffsetMapper() : this(new NumericRepresentationValueMapper())
        {
        }

        public OffsetMapper(INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public ReferencePoint Map(Offset offset)
        {
            // A missing offset gives a null reference point rather than one with all three
            // components empty.
            if (offset == null)
            {
                return null;
            }

            // Inline maps to X, lateral maps to Y and height maps to Z. For example, a height of
            // 1.5 leaves here as a ZOffset of -1.5.
            var refPoint = new ReferencePoint
            {
                XOffset = _numericRepresentationValueMapper.Map(offset.InlineOffset),
                YOffset = _numericRepresentationValueMapper.Map(offset.LateralOffset),
                ZOffset = _numericRepresentationValueMapper.Map(offset.Height)
            };

            // CDF expects positive Ref Point height, but ADAPT needs down to be positive
            if (refPoint.ZOffset != null)
            {
                refPoint.ZOffset.Value.Value *= -1;
            }

            return refPoint;
        }
    }
}
