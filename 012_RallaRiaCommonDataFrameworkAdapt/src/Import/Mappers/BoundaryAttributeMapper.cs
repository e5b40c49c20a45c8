/*
 * Converts ADAPT interior boundary attributes into BoundaryAttribute objects, marking each one as
 * a driven headland or not according to the headland it is paired with. The public Map pairs every
 * attribute with every headland, or with a null headland when there are none, and then collapses
 * the results by Id.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System.Collections.Generic;
    using System.Linq;
    using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
    using Extensions;
    using ObjectModel.Setup;

    public class BoundaryAttributeMapper : IBoundaryAttributeMapper
    {
        public List<BoundaryAttribute> Map(List<InteriorBoundaryAttribute> interiorBoundaryAttributes, List<Headland> headlands)
        {
            if (interiorBoundaryAttributes == null)
            {
                return null;
            }

            // With no headlands, each attribute is mapped once against a null headland, so
            // IsDrivenHeadland comes out false for all of them.
            if (headlands == null || !headlands.Any())
            {
                return Map(interiorBoundaryAttributes, (Headland)null);
            }

            // Each headland yields one mapped copy of every attribute, all with the same
            // ShapeIdRef as Id, so DistinctBy on Id reduces them back to one entry per attribute.
            return
                headlands
                    .SelectMany(x => Map(interiorBoundaryAttributes, x))
                    .DistinctBy(x => x.Id)
                    .ToList();
        }

        List<BoundaryAttribute> Map(IEnumerable<InteriorBoundaryAttribute> interiorBoundaryAttributes, Headland headland)
        {
            return interiorBoundaryAttributes.Select(x => Map(x, headland)).ToList();
        }

        /// <summary>
        /// Active is always true and LastModified is set to today's local date, not to any time
        /// taken from the source data.
        /// </summary>
        BoundaryAttribute Map(InteriorBoundaryAttribute interiorBoundaryAttribute, Headland headland)
        {
            return new BoundaryAttribute
            {
                Id = interiorBoundaryAttribute.ShapeIdRef,
                Active = true,
                IsDrivenHeadland = headland is DrivenHeadland,
                IsPassable = interiorBoundaryAttribute.IsPassable,
                LastModified = System.DateTime.Today,
                Name = interiorBoundaryAttribute.Description
            };
        }
    }
}
