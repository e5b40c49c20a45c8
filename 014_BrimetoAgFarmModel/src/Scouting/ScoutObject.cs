using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Scouting
{
    /// <summary>
    /// Base for all flags; the name key is required, notes are optional. Image, Date and Geometry
    /// are never set here and stay default until assigned.
    /// </summary>
    public class ScoutObject
    {
        public ScoutObject(Dictionary<string, object> values) {
            Name = values["FlagName"].ToString();
            // Notes stays null when the key is absent, so callers must handle null.
            if (values.Keys.Contains("notes"))
            {
                Notes = values["notes"].ToString();
            }
        }

        /// <summary>
        /// Gets or sets the name of the flag
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a flag image
        /// </summary>
        public byte[] Image { get; set; }

        /// <summary>
        /// Gets or sets the time of the scout point
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the location of the flag
        /// </summary>
        public IGeometry Geometry { get; set; }

        /// <summary>
        /// Gets or sets notes associated with the flag
        /// </summary>
        public string Notes { get; set; }
    }
}
