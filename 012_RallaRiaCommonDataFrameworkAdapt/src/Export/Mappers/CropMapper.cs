/*
 * Converts framework crops into ADAPT crops held in a catalog, returning the catalog's existing
 * crop when one already carries the source crop's long id, so one crop is never added twice. A new
 * crop takes its name, reference weight and standard payable moisture from the source, gets a
 * unique id built from the long id, and is added to the catalog, so a later call for the same crop
 * finds and returns that instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Crop = AgGateway.ADAPT.ApplicationDataModel.Products.Crop;
using CdfCrop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class CropMapper : ICropMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public CropMapper() : this(new UniqueIdMapper(), new NumericRepresentationValueMapper())
        {
        }

        public CropMapper(IUniqueIdMapper uniqueIdMapper, INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        /// <summary>
        /// A null sequence gives an empty list, not null, and nulls from null elements are dropped,
        /// so the result can be shorter than the input.
        /// </summary>
        public List<Crop> Map(IEnumerable<CdfCrop> cdfCrops, Catalog catalog)
        {
            return cdfCrops?.Select(x => Map(x, catalog)).Where(c => c != null).ToList() ?? new List<Crop>();
        }

        public Crop Map(CdfCrop cdfCrop, Catalog catalog)
        {
            if (cdfCrop == null) { return null; }
            // The lookup below uses Single, which throws unless exactly one catalog crop matches
            // the id's invariant-culture string, so a hit here must match one entry.
            if (catalog.Crops.Select(x => x.Id.FindRallaRiaLongId()).ToList().Contains(cdfCrop.Id))
            {
                return catalog.Crops.Single(x => x.Id.IsMatchingId(cdfCrop.Id.ToString(CultureInfo.InvariantCulture)));
            }

            var crop = new Crop
            {
                Name = cdfCrop.Name,
                ReferenceWeight = _numericRepresentationValueMapper.Map(cdfCrop.Weight),
                StandardPayableMoisture = _numericRepresentationValueMapper.Map(cdfCrop.StandardPayableMoisture)
            };

            crop.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(cdfCrop.Id));
            catalog.AddToCollection(crop, null);

            return crop;
        }
    }
}
