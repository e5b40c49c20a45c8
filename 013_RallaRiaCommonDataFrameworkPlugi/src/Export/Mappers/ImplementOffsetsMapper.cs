/*
 * Maps framework implement offsets to the card model. Length and offset values go through
 * VariableNumberConverter. The control point, rear connection point and receiver point share one
 * generic reference-point mapping that fills the inline offset, lateral offset and lateral offset
 * type. The receiver point then gets one extra vertical offset.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using ImplementOffsetReceiverPoint = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ImplementOffsetReceiverPoint;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ImplementOffsetsMapper : IImplementOffsetsMapper
    {
        /// <summary>
        /// A null input returns null, and each nested point also comes back null when its source
        /// point is null.
        /// </summary>
        public ImplementOffsets Map(RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementOffsets implementOffsets)
        {
            if (implementOffsets == null)
            {
                return null;
            }
            return new ImplementOffsets
            {
                FrontOffset = VariableNumberConverter.Convert(implementOffsets.FrontOffset),
                ImplementLength = VariableNumberConverter.Convert(implementOffsets.ImplementLength),
                VerticalCuttingEdgeToInGroundOffset = VariableNumberConverter.Convert(implementOffsets.VerticalCuttingEdgeToInGroundOffset),
                ControlPoint = MapReferencePoint<RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint, CardModel.Models.ReferencePoint>(implementOffsets.ControlPoint),
                RearConnectionPointOffset = MapReferencePoint<RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint, CardModel.Models.ReferencePoint>(implementOffsets.RearConnectionPointOffset),
                ReceiverPoint = MapImplementOffsetReceiverPoint(implementOffsets.ReceiverPoint)
            };
        }

        /// <summary>
        /// The null check comes before the generic call because that call would return null and the
        /// next line would then write to it.
        /// </summary>
        private ImplementOffsetReceiverPoint MapImplementOffsetReceiverPoint(RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementOffsetReceiverPoint receiverPoint)
        {
            if (receiverPoint == null)
            {
                return null;
            }

            var cardImplementOffsetReceiverPoint = MapReferencePoint<RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementOffsetReceiverPoint, ImplementOffsetReceiverPoint>(receiverPoint);
            cardImplementOffsetReceiverPoint.VerticalReceiverToCuttingEdgeOffset = VariableNumberConverter.Convert(receiverPoint.VerticalReceiverToCuttingEdgeOffset);
            return cardImplementOffsetReceiverPoint;
        }

        /// <summary>
        /// The constraints let one method serve both the plain reference point and the
        /// receiver-point subtype. TFrom must derive from the framework ReferencePoint so its three
        /// members can be read. TTo must derive from the card ReferencePoint and have a
        /// parameterless constructor so that new TTo() compiles. For example, with TTo set to
        /// ImplementOffsetReceiverPoint, the result is already that subtype and ready for its extra
        /// field.
        /// </summary>
        private static TTo MapReferencePoint<TFrom, TTo>(TFrom referencePoint)
            where TFrom : RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint
            where TTo : CardModel.Models.ReferencePoint, new()
        {
            if (referencePoint == null)
            {
                // Because TTo is constrained to a class type, default(TTo) is null here.
                return default(TTo);
            }
            return new TTo
            {
                InlineOffset = VariableNumberConverter.Convert(referencePoint.InlineOffset),
                LateralOffset = VariableNumberConverter.Convert(referencePoint.LateralOffset),
                LateralOffsetType = DefinedTypeValueConverter.Convert(referencePoint.LateralOffsetType)
            };
        }
    }
}
