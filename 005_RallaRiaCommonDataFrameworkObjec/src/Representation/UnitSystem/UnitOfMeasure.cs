using System;

namespace RallaRia.Representation.UnitSystem
{
    /// <summary>
    /// A unit of measure. Every unit converts linearly to the base unit of its dimension (the SI
    /// unit, degrees for angles, kelvin for temperature), and two units convert into each other
    /// when their dimensions are the same.
    /// </summary>
    public abstract class UnitOfMeasure
    {
        /// <summary>
        /// The code that identifies the unit, such as "kg" or "kg1ha-1".
        /// </summary>
        public string DomainID { get; protected set; }

        /// <summary>
        /// The dimension as text, such as "utMass1" or "utArea-1 utMass1"; equal text means the units
        /// convert.
        /// </summary>
        public abstract string Dimension { get; }

        /// <summary>
        /// Gives the value in the base unit of the dimension.
        /// </summary>
        public abstract double ToBase(double value);

        /// <summary>
        /// Gives the value in this unit from a value in the base unit of the dimension.
        /// </summary>
        public abstract double FromBase(double value);

        /// <summary>
        /// Converts a value in this unit into the target unit, e.g. 1 ac to 0.4046856 ha.
        /// </summary>
        /// <exception cref="InvalidOperationException">The two units measure different dimensions.</exception>
        public double ConvertTo(UnitOfMeasure target, double value)
        {
            if (target == null || ReferenceEquals(target, this))
            {
                return value;
            }

            if (target.Dimension != Dimension)
            {
                throw new InvalidOperationException(string.Format("Cannot convert {0} ({1}) to {2} ({3}).", DomainID, Dimension, target.DomainID, target.Dimension));
            }

            return target.FromBase(ToBase(value));
        }
    }
}
