// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    using System;
    using AgGateway.ADAPT.Representation.UnitSystem;

    /// <summary>
    /// A numeric representation with its default units.
    /// </summary>
    public class NumericRepresentation : Representation
    {
        private readonly string _metricUnitCode;
        private readonly string _usUnitCode;

        public NumericRepresentation(string domainId, string description, string metricUnitCode, string usUnitCode)
            : base(domainId, description)
        {
            _metricUnitCode = metricUnitCode;
            _usUnitCode = usUnitCode;
        }

        /// <summary>
        /// The default unit of this representation in the named unit system: "Metric" gives the metric
        /// unit, any other system the US customary one.
        /// </summary>
        public UnitOfMeasure GetDefaultUnitOfMeasure(Enum unitSystem)
        {
            var code = unitSystem != null && unitSystem.ToString() == "Metric" ? _metricUnitCode : _usUnitCode;
            return InternalUnitSystemManager.Instance.UnitOfMeasures[code];
        }
    }
}
