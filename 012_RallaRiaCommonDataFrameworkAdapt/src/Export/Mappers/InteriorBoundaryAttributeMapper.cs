/*
 * Converts a list of boundary attributes into interior boundary attributes. Each item's name,
 * passable flag and id are copied into the matching fields.
 */
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using BoundaryAttribute = RallaRia.CommonDataFramework.ObjectModel.Setup.BoundaryAttribute;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class InteriorBoundaryAttributeMapper : IInteriorBoundaryAttributeMapper
    {

        public List<InteriorBoundaryAttribute> Map(List<BoundaryAttribute> boundaryAttributes)
        {
            // A null input list gives null, not an empty list. An empty list gives an empty list.
            if (boundaryAttributes == null)
            {
                return null;
            }

            return boundaryAttributes.Select(Map).ToList();
        }

        public InteriorBoundaryAttribute Map(BoundaryAttribute boundaryAttribute)
        {
            // The attribute's Id is cast to int to fill ShapeIdRef.
            return new InteriorBoundaryAttribute
            {
                Description = boundaryAttribute.Name,
                IsPassable = boundaryAttribute.IsPassable,
                ShapeIdRef = (int)boundaryAttribute.Id
            };
        }
    }
}
