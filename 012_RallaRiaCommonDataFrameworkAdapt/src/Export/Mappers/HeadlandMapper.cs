/*
 * Converts headland groups into ADAPT headlands, choosing for each group between a driven headland
 * that carries the mapped polygon geometry and a constant-offset headland that carries the mapped
 * exterior offset value.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class HeadlandMapper : IHeadlandMapper
    {
        private readonly IPolygonMapper _polygonMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public HeadlandMapper() : this(new PolygonMapper(), new NumericRepresentationValueMapper())
        {
        }

        public HeadlandMapper(IPolygonMapper polygonMapper, INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _polygonMapper = polygonMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        /// <summary>
        /// A null list maps to null and an empty one to an empty list, with order kept; a null
        /// element throws when its IsDrivenExterior is read.
        /// </summary>
        public List<Headland> Map(List<HeadlandGroup> headlandGroups)
        {
            if (headlandGroups == null)
            {
                return null;
            }

            return headlandGroups.Select(Map).ToList();
        }

        private Headland Map(HeadlandGroup headlandGroup)
        {
            // IsDrivenExterior alone picks the type, so a driven group's offset and a non-driven
            // group's geometry are not carried over.
            if (headlandGroup.IsDrivenExterior)
            {
                return new DrivenHeadland
                {
                    Description = headlandGroup.Name,
                    SpatialData = _polygonMapper.Map(headlandGroup.GeometryCollection)
                };
            }

            return new ConstantOffsetHeadland
            {
                Description = headlandGroup.Name,
                Value = _numericRepresentationValueMapper.Map(headlandGroup.ExteriorHeadlandOffset)
            };
        }
    }
}
