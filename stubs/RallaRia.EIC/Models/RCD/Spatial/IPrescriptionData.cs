// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the rates of a prescription layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.EIC.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Spatial
{
    public interface IPrescriptionData
    {
        string Name { get; set; }

        Guid ProductID { get; set; }

        PrescriptionType PrescriptionType { get; set; }

        IList<double> RxRates { get; set; }

        IPrescriptionRate MinRxRate { get; set; }

        IPrescriptionRate MaxRxRate { get; set; }

        IPrescriptionRate OutOfFieldRxRate { get; set; }

        IPrescriptionRate LossOfGpsRxRate { get; set; }

        string SourceUOM { get; set; }

        string TargetUOM { get; set; }

        ISpatialValue SpatialValue { get; set; }

        IPrescriptionRate CreateRxRate(double rate);
    }
}
