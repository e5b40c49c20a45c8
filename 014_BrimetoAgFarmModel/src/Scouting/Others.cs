/*
 * A scouting flag with no fields beyond the shared name and notes.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Scouting
{
    public class Others : ScoutObject
    {
        public Others(Dictionary<string, object> values)
            : base(values) {
        }
    }
}
