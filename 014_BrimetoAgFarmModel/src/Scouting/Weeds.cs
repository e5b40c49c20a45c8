using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Scouting
{
    /// <summary>
    /// A weed find; both backslash-prefixed keys must be present or construction throws.
    /// </summary>
    public class Weeds : ScoutObject
    {
        public Weeds(Dictionary<string, object> values)
            : base(values) {
            Detail = values["\\Detail"].ToString();
            // Severity is kept as raw text, not parsed into a number.
            Severity = values["\\Severity"].ToString();
        }

        /// <summary>
        /// Gets or sets the name of weed
        /// </summary>
        public string Detail { get; set; }

        /// <summary>
        /// Gets or sets the number of weeds found
        /// </summary>
        public string Severity { get; set; }
    }
}
