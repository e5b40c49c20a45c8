/*
 * Static helpers that turn optional ADAPT guidance values into framework variable numbers and
 * defined type values, filling in defaults when a value is missing.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using AgGateway.ADAPT.ApplicationDataModel.Logistics;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;
    using Converters;
    using Extensions;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.Representation.UnitSystem;
    using ObjectModel.Utilities.Spatial;

    public static class SharedGuidanceMappers
    {
        public static VariableNumber GetHeading(IHeadingCalculator headingCalculator, double? heading, Point A, Point B, VariableRepresentation representation)
        {
            // The calculated heading from A to B is used only when heading is null, but because it
            // is passed as an argument it is computed on every call, so A and B are converted even
            // when a heading is supplied.
            var headingInRadians = heading.GetValueOrDefault(headingCalculator.Calculate(A.ToCdfPoint(), B.ToCdfPoint()));

            return new VariableNumber(representation, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], headingInRadians);
        }

        public static VariableNumber GetEastShiftComponent(double? eastShiftComponent)
        {
            // A missing shift becomes 0 metres rather than null; GetNorthShiftComponent below
            // follows the same rule.
            var value = eastShiftComponent ?? default(double);
            return new VariableNumber(RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"], value);
        }

        public static VariableNumber GetNorthShiftComponent(double? northShiftComponent)
        {
            var value = northShiftComponent ?? default(double);
            return new VariableNumber(RepresentationInstanceList.vrNorthShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"], value);
        }

        public static DefinedTypeValue GetSignalType(ISignalTypeConverter signalTypeConverter, GpsSource gpsSource)
        {
            // A null GPS source gives the unknown signal type; otherwise the converter decides
            // from the source type.
            return gpsSource == null
                ? new DefinedTypeValue(RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown)
                : signalTypeConverter.Convert(gpsSource.SourceType);
        }
    }
}
