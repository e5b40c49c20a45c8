/*
 * Groups an implement's settings and automation settings with a list of LookAheadTimes named
 * SwathSettings.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class ImplementDefinition
    {
        public ImplementSettings ImplementSettings { get; set; }

        public ImplementAutomationSettings ImplementAutomationSettings { get; set; }

        public List<LookAheadTimes> SwathSettings { get; set; }
    }
}
