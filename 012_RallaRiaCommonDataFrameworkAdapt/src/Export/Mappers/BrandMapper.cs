/*
 * Converts framework brands into ADAPT Brands in a Catalog. When a catalog brand already carries
 * the same framework id, it returns that brand; otherwise it builds, registers and returns a new
 * one.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class BrandMapper : IBrandMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        public BrandMapper()
            : this(new UniqueIdMapper())
        {
        }
        public BrandMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }
        public List<Brand> Map(IEnumerable<ObjectModel.Setup.Brand> cdfBrands, Catalog catalog)
        {
            if (cdfBrands == null)
                return new List<Brand>();
            // Null elements map to null and are dropped here, so the result can be shorter than
            // the input.
            return cdfBrands.Select(x => Map(x, catalog)).Where(b => b != null).ToList();
        }
        public Brand Map(ObjectModel.Setup.Brand cdfBrand, Catalog catalog)
        {
            if (cdfBrand == null)
                return null;
            // The existence check goes through FindRallaRiaId but the lookup goes through
            // IsMatchingId, so Single throws if the two disagree or if two catalog brands share
            // the id.
            if (catalog.Brands.Select(x => x.Id.FindRallaRiaId()).Contains(cdfBrand.Id))
                return catalog.Brands.Single(x => x.Id.IsMatchingId(cdfBrand.Id.ToString()));
            var adaptBrand = new Brand
            {
                ManufacturerId = cdfBrand.ReferenceId ?? 0,
                Description = cdfBrand.Name
            };
            // The framework id is attached as a unique id before the brand is added to the
            // catalog. A later call with the same brand therefore finds it through FindRallaRiaId
            // and returns it instead of adding a duplicate.
            var uniqueId = _uniqueIdMapper.Map(cdfBrand.Id);
            adaptBrand.Id.UniqueIds.Add(uniqueId);
            catalog.AddToCollection(adaptBrand);
            return adaptBrand;
        }
    }
}
