/*
 * Converts a setup reference point into an ADAPT equipment reference point by mapping its two
 * offsets through the numeric representation value mapper.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ReferencePointMapper : IReferencePointMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public ReferencePointMapper()
            : this(new NumericRepresentationValueMapper())
        {
        }

        public ReferencePointMapper(INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public ReferencePoint Map(RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint referencePoint)
        {
            // A null reference point maps to null rather than to a point with empty offsets.
            if (referencePoint == null)
            {
                return null;
            }

            return new ReferencePoint
                   {
                       XOffset = _numericRepresentationValueMapper.Map(referencePoint.InlineOffset),
                       YOffset = _numericRepresentationValueMapper.Map(referencePoint.LateralOffset)
                   };
        }
    }
}
