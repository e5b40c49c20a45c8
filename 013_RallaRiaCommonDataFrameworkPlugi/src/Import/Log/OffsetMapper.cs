/*
 * Converts a protobuf offset into a log Offset. The inline, lateral and height values become
 * variable numbers in millimetres, each tagged with its own offset representation. A null offset
 * maps to null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class OffsetMapper : IOffsetMapper
    {
        /// <summary>
        /// Unit symbol passed for all three offset components.
        /// </summary>
        private const string Millimeters = "mm";

        public Offset Map(ProtoOffset offset)
        {
            if (offset == null)
            {
                return null;
            }

            return new Offset
            {
                InlineOffset = VariableNumberConverter.Convert(offset.inline_offset, RepresentationInstanceList.vrInlineOffset, Millimeters),
                LateralOffset = VariableNumberConverter.Convert(offset.lateral_offset, RepresentationInstanceList.vrLateralOffset, Millimeters),
                Height = VariableNumberConverter.Convert(offset.height, RepresentationInstanceList.vrVerticalOffset, Millimeters)
            };
        }
    }
}
