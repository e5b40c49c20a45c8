using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Scouting
{
    /// <summary>
    /// A flag carrying only the reference-strip NDVI value; the key must be present or construction
    /// throws.
    /// </summary>
    public class NDVIref : ScoutObject
    {
        public NDVIref(Dictionary<string, object> values)
            : base(values) {
            NDVIRef = Helper.ToDouble(values["NDVI_ref"]);
        }

        /// <summary>
        /// Gets or sets the ndvi reference value of the flag
        /// </summary>
        public double NDVIRef { get; set; }
    }
}
