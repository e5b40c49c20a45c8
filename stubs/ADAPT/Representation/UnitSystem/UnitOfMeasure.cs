// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.UnitSystem
{
    using System;
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    /// <summary>
    /// A unit of the unit system: its code, dimension and the linear factors that turn a value into the dimension's base unit.
    /// </summary>
    public class UnitOfMeasure
    {
        public UnitOfMeasure(string domainId, UnitOfMeasureDimensionEnum dimension, double scale, double offset = 0)
        {
            DomainId = domainId;
            Dimension = dimension;
            Scale = scale;
            Offset = offset;
        }

        public string DomainId { get; private set; }

        public UnitOfMeasureDimensionEnum Dimension { get; private set; }

        /// <summary>
        /// A value in this unit times Scale plus Offset is the value in the base unit of the dimension.
        /// </summary>
        public double Scale { get; private set; }

        public double Offset { get; private set; }

        /// <summary>
        /// Converts a value in this unit to the target unit; both must have the same dimension.
        /// </summary>
        public double Convert(double value, UnitOfMeasure target)
        {
            if (target.Dimension != Dimension)
            {
                throw new InvalidOperationException(string.Format("Cannot convert {0} to {1}.", DomainId, target.DomainId));
            }
            return (value * Scale + Offset - target.Offset) / target.Scale;
        }
    }
}
