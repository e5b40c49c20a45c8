/*
 * Converts ADAPT products into VarietyAssignment objects. Only CropVariety items are mapped. Each
 * one gets an id, a crop found by CropId in the catalog and then converted, and a variety built by
 * the crop variety mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class VarietyAssignmentMapper : IVarietyAssignmentMapper
    {
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        /// <summary>
        /// Default wiring; the second constructor lets callers inject other mappers.
        /// </summary>
        public VarietyAssignmentMapper() : this(new CropVarietyMapper(), new OutOfBoxDataConverter())
        {
        }

        public VarietyAssignmentMapper(ICropVarietyMapper cropVarietyMapper, IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _cropVarietyMapper = cropVarietyMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public IEnumerable<VarietyAssignment> Map(IEnumerable<Product> cropVarieties, Catalog catalog)
        {
            // Null input gives null, not an empty sequence.
            if (cropVarieties == null)
                return null;

            // The Select is deferred, so each variety is mapped only when the result is
            // enumerated.
            return cropVarieties.Where(x => x is CropVariety).Cast<CropVariety>().Select(x => Map(x, catalog));
        }

        public VarietyAssignment Map(CropVariety cropVariety, Catalog catalog)
        {
            VarietyAssignment varietyAssignment = new VarietyAssignment
            {
                Id = cropVariety.Id.FindRallaRiaId(),
                Crop = _outOfBoxDataConverter.ConvertCrop(GetRelatedCrop(cropVariety.CropId, catalog)),
                CropVariety = _cropVarietyMapper.Map(catalog,cropVariety)
            };
            return varietyAssignment;
        }

        private static Crop GetRelatedCrop(int cropId, Catalog catalog)
        {
            // Returns null when no crop matches, and throws if several crops share the reference
            // id.
            return catalog.Crops.SingleOrDefault(x => x.Id.ReferenceId == cropId);
        }
    }
}
