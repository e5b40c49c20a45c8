/*
 * Exports variety assignments into an ADAPT catalog. Each assignment's brand and crop variety go
 * to two injected mappers, which receive the same catalog on every call. The public Map walks the
 * collection in order, and the private overload handles one assignment, brand first and then
 * variety.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class VarietyAssignmentMapper : IVarietyAssignmentMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;

        /// <summary>
        /// Uses the default brand and crop variety mappers; the other constructor lets callers
        /// substitute their own.
        /// </summary>
        public VarietyAssignmentMapper() : this(new BrandMapper(), new CropVarietyMapper())
        {
        }

        public VarietyAssignmentMapper(IBrandMapper brandMapper, ICropVarietyMapper cropVarietyMapper)
        {
            _brandMapper = brandMapper;
            _cropVarietyMapper = cropVarietyMapper;
        }

        public void Map(IEnumerable<VarietyAssignment> varietyAssignments, Catalog catalog)
        {
            // A null collection leaves the catalog untouched instead of throwing.
            if (varietyAssignments == null)
            {
                return;
            }

            foreach (var varietyAssignment in varietyAssignments)
            {
                Map(varietyAssignment, catalog);
            }
        }

        private void Map(VarietyAssignment varietyAssignment, Catalog catalog)
        {
            _brandMapper.Map(varietyAssignment.Brand, catalog);
            // The crop variety mapper takes the catalog as its first argument, unlike the brand
            // mapper.
            _cropVarietyMapper.Map(catalog, varietyAssignment.CropVariety);
        }
    }
}
