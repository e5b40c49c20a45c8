/*
 * Converts framework headland groups into card-model headland groups. The spatial-item mapper
 * creates each card object and fills its shared spatial data. This mapper then copies the
 * headland-specific offsets, flags and shape lookup id onto it. A null list yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using HeadlandGroup = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.HeadlandGroup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class HeadlandGroupMapper : IHeadlandGroupMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;

        public HeadlandGroupMapper() : this(new SpatialItemMapper())
        {
        }

        public HeadlandGroupMapper(ISpatialItemMapper spatialItemMapper)
        {
            _spatialItemMapper = spatialItemMapper;
        }

        /// <summary>
        /// The output keeps the input's order and count, one card group per source group.
        /// </summary>
        public List<HeadlandGroup> Map(List<ObjectModel.Setup.HeadlandGroup> headlandGroups)
        {
            if (headlandGroups == null)
            {
                return new List<HeadlandGroup>();
            }
            return headlandGroups.Select(Map).ToList();
        }

        /// <summary>
        /// The generic spatial mapping must run first because it creates the instance that the
        /// later assignments write to. The two offsets pass through VariableNumberConverter, while
        /// the three booleans and ShapeLookupId are copied directly.
        /// </summary>
        private HeadlandGroup Map(ObjectModel.Setup.HeadlandGroup headlandGroup)
        {
            var cardHeadlandGroup = _spatialItemMapper.Map<ObjectModel.Setup.HeadlandGroup, HeadlandGroup>(headlandGroup);
            cardHeadlandGroup.ExteriorHeadlandOffset = VariableNumberConverter.Convert(headlandGroup.ExteriorHeadlandOffset);
            cardHeadlandGroup.InteriorHeadlandOffset = VariableNumberConverter.Convert(headlandGroup.InteriorHeadlandOffset);
            cardHeadlandGroup.IsDrivenExterior = headlandGroup.IsDrivenExterior;
            cardHeadlandGroup.IsInterior = headlandGroup.IsInterior;
            cardHeadlandGroup.IsTurnPredictor = headlandGroup.IsTurnPredictor;
            cardHeadlandGroup.ShapeLookupId = headlandGroup.ShapeLookupId;
            return cardHeadlandGroup;
        }
    }
}
