/*
 * Converts setup-model boundary attributes into card-model BoundaryAttribute objects. The defined
 * entity mapper creates each base object, and this class adds the passable and driven-headland
 * flags.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using ODM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class BoundaryAttributeMapper : IBoundaryAttributeMapper
    {
        private readonly IDefinedEntityMapper _definedEntityMapper;

        public BoundaryAttributeMapper() : this(new DefinedEntityMapper())
        {
        }

        public BoundaryAttributeMapper(IDefinedEntityMapper definedEntityMapper)
        {
            _definedEntityMapper = definedEntityMapper;
        }

        public List<BoundaryAttribute> Map(List<ODM.BoundaryAttribute> boundaryAttributes)
        {
            // A null list gives an empty list. Otherwise each attribute is mapped in order by the
            // private per-item overload chosen through Select.
            return boundaryAttributes == null ? new List<BoundaryAttribute>() : boundaryAttributes.Select(Map).ToList();
        }

        private BoundaryAttribute Map(ODM.BoundaryAttribute boundaryAttribute)
        {
            // The shared defined-entity members come from the injected mapper. Only the two
            // boolean flags are copied here, onto the object it returns.
            var mapped = _definedEntityMapper.Map<ODM.BoundaryAttribute, BoundaryAttribute>(boundaryAttribute);
            mapped.IsPassable = boundaryAttribute.IsPassable;
            mapped.IsDrivenHeadland = boundaryAttribute.IsDrivenHeadland;
            return mapped;
        }
    }
}
