/*
 * Holds a sample's work states and renders them as one comma-separated string.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class StatusSample : SampleBase
    {
        public List<EWorkState> States { get; set; }
        public string Status
        {
            get
            {
                // A null list gives the placeholder, while an empty list gives an empty string;
                // two states give their enum names joined by ", ".
                if (States == null)
                {
                    return "(No States)";
                }
                return string.Join(", ", States);
            }
        }
    }
}
