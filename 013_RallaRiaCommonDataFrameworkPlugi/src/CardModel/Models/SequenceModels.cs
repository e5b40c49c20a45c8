/*
 * An automation boundary sequence holds one BoundarySequence for headland boundaries and one for
 * passable ones, while a SequenceDefinition lists its FunctionDefinitions.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class AutomationSettingsBoundarySequence
    {
        public BoundarySequence Headland { get; set; }
        public BoundarySequence Passable { get; set; }
    }

    public class SequenceDefinition : UniqueEntity
    {
        public List<FunctionDefinition> FunctionDefinitions { get; set; }
    }
}
