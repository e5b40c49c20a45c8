/*
 * Models a unit built from scalar factors raised to powers. Its dimension text comes from the
 * factors' unit types, so ConvertTo can compare it with any other unit's text, and conversion
 * multiplies or divides by the product of the factors' scales.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.Representation.UnitSystem
{
    /// <summary>
    /// A unit made of scalar units raised to powers, such as kg1ha-1 (kilograms per hectare).
    /// </summary>
    public class CompositeUnitOfMeasure : UnitOfMeasure
    {
        public CompositeUnitOfMeasure(string domainId, IEnumerable<UnitOfMeasureComponent> components)
        {
            DomainID = domainId;
            Components = components.ToList();
        }

        public List<UnitOfMeasureComponent> Components { get; private set; }

        public override string Dimension
        {
            get
            {
                // Powers are summed per unit type, zero sums are dropped and types are sorted
                // ordinally, so kg1ha-1 gives "utArea-1 utMass1".
                return string.Join(" ", Components
                    .GroupBy(x => x.Unit.UnitType.DomainID)
                    .Select(x => new { Type = x.Key, Power = x.Sum(c => c.Power) })
                    .Where(x => x.Power != 0)
                    .OrderBy(x => x.Type, StringComparer.Ordinal)
                    .Select(x => x.Type + x.Power));
            }
        }

        public override double ToBase(double value)
        {
            return value * Scale;
        }

        public override double FromBase(double value)
        {
            return value / Scale;
        }

        /// <summary>
        /// Each factor's scale is raised to its power, and offsets are ignored: kg1ha-1 gives 1 ×
        /// 10000^-1 = 0.0001, so 50 kg/ha becomes 0.005.
        /// </summary>
        private double Scale
        {
            get { return Components.Aggregate(1.0, (scale, x) => scale * Math.Pow(x.Unit.Scale, x.Power)); }
        }
    }
}
