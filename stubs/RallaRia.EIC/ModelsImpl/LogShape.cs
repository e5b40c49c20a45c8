// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: one logged point.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class LogShape
    {
        public DateTime UtcTime { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Elevation { get; set; }

        public double Heading { get; set; }

        public double DeltaDistance { get; set; }

        public double DeltaTime { get; set; }

        /// <summary>The column values of this point, by column key (a defined value by its member tag).</summary>
        public Dictionary<string, double> Values { get; set; } = new Dictionary<string, double>();
    }
}
