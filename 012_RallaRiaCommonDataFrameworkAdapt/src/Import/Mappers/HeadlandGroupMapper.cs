/*
 * Converts ADAPT headlands into framework HeadlandGroups. Every group gets a name, an active flag
 * and today's date. The rest depends on the runtime type. A constant-offset headland contributes
 * its offset value. A driven headland contributes its polygon geometry and bounding rectangle. In
 * both cases an Id is generated from a source object plus the description. A headland of any other
 * type keeps a default Id and flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class HeadlandGroupMapper : IHeadlandGroupMapper
    {
        private readonly IIdGenerator _idGenerator;
        private readonly IGeometryMapper _geometryMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;

        public HeadlandGroupMapper()
            : this(new IdGenerator(), new GeometryMapper(), new MbrMapper(), new VariableNumberMapper())
        {
        }

        public HeadlandGroupMapper(IIdGenerator idGenerator, IGeometryMapper geometryMapper, IMbrMapper mbrMapper,
            IVariableNumberMapper variableNumberMapper)
        {
            _idGenerator = idGenerator;
            _geometryMapper = geometryMapper;
            _mbrMapper = mbrMapper;
            _variableNumberMapper = variableNumberMapper;
        }

        /// <summary>
        /// A null list yields null, not an empty list. Null entries map to null groups.
        /// </summary>
        public List<HeadlandGroup> Map(List<Headland> headlands)
        {
            return headlands?.Select(Map).ToList();
        }

        public HeadlandGroup Map(Headland headland)
        {
            if (headland == null) return null;

            // LastModified is DateTime.Today, the local date at midnight, not a timestamp taken
            // from the headland. Active is always true.
            var headlandGroup = new HeadlandGroup
            {
                Name = headland.Description,
                Active = true,
                LastModified = DateTime.Today
            };

            var constantOffsetHeadland = headland as ConstantOffsetHeadland;
            if (constantOffsetHeadland != null)
            {
                // The Id is generated from the offset value object together with the description.
                headlandGroup.Id = _idGenerator.Generate(constantOffsetHeadland.Value, constantOffsetHeadland.Description);

                headlandGroup.ExteriorHeadlandOffset = _variableNumberMapper.Map(constantOffsetHeadland.Value);

                headlandGroup.IsDrivenExterior = false;
            }

            var drivenHeadland = headland as DrivenHeadland;
            if (drivenHeadland != null)
            {
                // The Id is keyed on the spatial data's Id, so SpatialData must not be null here.
                headlandGroup.Id = _idGenerator.Generate(drivenHeadland.SpatialData.Id, drivenHeadland.Description);

                // Uses the MultiPolygon overload of the geometry mapper, which returns null when
                // the spatial data has no Polygons list.
                headlandGroup.GeometryCollection = _geometryMapper.Map(drivenHeadland.SpatialData);

                headlandGroup.Mbr = _mbrMapper.Map(drivenHeadland.SpatialData);

                // IsDrivenExterior marks this group as carrying geometry rather than a constant
                // exterior offset.
                headlandGroup.IsDrivenExterior = true;
            }

            return headlandGroup;
        }
    }
}
