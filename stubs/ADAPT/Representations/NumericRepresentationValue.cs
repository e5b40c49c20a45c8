// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    /// <summary>
    /// A number with its unit and representation.
    /// </summary>
    public class NumericRepresentationValue : RepresentationValue
    {
        public NumericRepresentationValue(NumericRepresentation representation, NumericValue value)
        {
            Representation = representation;
            Value = value;
        }

        public NumericRepresentation Representation { get; set; }

        /// <summary>
        /// The unit the user entered the value in, when it differs from the value's own unit.
        /// </summary>
        public UnitOfMeasure UserProvidedUnitOfMeasure { get; set; }

        public NumericValue Value { get; set; }
    }
}
