/*
 * A spatial item that gives one product's rates: a list of doubles, minimum and maximum bounds,
 * rates for loss of GPS and for out of field, and unit names.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A prescription: the rates of one product over a field.
    /// </summary>
    public class PrescriptionLayer : SpatialItem
    {
        public VariableNumber LossOfGPSRate { get; set; }

        public VariableNumber MaximmumRate { get; set; }

        public VariableNumber MinimumRate { get; set; }

        public VariableNumber OutOfFieldRate { get; set; }

        public Product Product { get; set; }

        /// <summary>
        /// Plain doubles with no unit attached; the two unit strings sit beside them, and nothing
        /// here converts between them.
        /// </summary>
        public List<double> Rates { get; set; }

        public string SourceUnitOfMeasure { get; set; }

        public string TargetUnitOfMeasure { get; set; }

        public string VariableRepresentation { get; set; }
    }
}
