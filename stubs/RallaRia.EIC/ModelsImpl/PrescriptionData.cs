// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the rates of a prescription layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.EIC.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class PrescriptionData : IPrescriptionData
    {
        public string Name { get; set; }

        public Guid ProductID { get; set; }

        public PrescriptionType PrescriptionType { get; set; }

        public IList<double> RxRates { get; set; } = new List<double>();

        public IPrescriptionRate MinRxRate { get; set; }

        public IPrescriptionRate MaxRxRate { get; set; }

        public IPrescriptionRate OutOfFieldRxRate { get; set; }

        public IPrescriptionRate LossOfGpsRxRate { get; set; }

        public string SourceUOM { get; set; }

        public string TargetUOM { get; set; }

        public ISpatialValue SpatialValue { get; set; }

        public IPrescriptionRate CreateRxRate(double rate)
        {
            return new PrescriptionRate { Rate = rate };
        }
    }
}
