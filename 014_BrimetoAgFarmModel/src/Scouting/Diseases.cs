/*
 * Builds a disease record from a keyed value map after the base type reads it. Detail and severity
 * are taken as text, and a missing key throws.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Scouting
{
    public class Diseases : ScoutObject
    {
        public string Detail { get; set; }
        public string Severity { get; set; }

        public Diseases(Dictionary<string, object> values) : base(values)
        {
            Detail = values["\\Detail"].ToString();
            Severity = values["\\Severity"].ToString();
        }
    }
}
