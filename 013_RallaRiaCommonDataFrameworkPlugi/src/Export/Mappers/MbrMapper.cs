/*
 * Converts a setup-model bounding rectangle into the card-model one by passing each of the four
 * edges through VariableNumberConverter. A null input maps to null.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MbrMapper : IMbrMapper
    {
        public CardModel.Models.MBR Map(RallaRia.CommonDataFramework.ObjectModel.Setup.MBR mbr)
        {
            if (mbr == null)
            {
                return null;
            }

            // Each edge keeps its own role; no edge is swapped with another or derived from
            // another.
            return new MBR
                {
                    East = VariableNumberConverter.Convert(mbr.East),
                    West = VariableNumberConverter.Convert(mbr.West),
                    North = VariableNumberConverter.Convert(mbr.North),
                    South = VariableNumberConverter.Convert(mbr.South)
                };
        }
    }
}
