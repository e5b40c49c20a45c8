/*
 * Converts ADAPT brands into framework Brand objects, using the manufacturer id as the reference
 * id; null lists and null brands both map to null.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptBrand = AgGateway.ADAPT.ApplicationDataModel.Logistics.Brand;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class BrandMapper : IBrandMapper
    {
        public List<Brand> Map(List<AdaptBrand> brands)
        {
            return brands != null
                ? brands.Select(Map).ToList()
                : null;
        }

        public Brand Map(AdaptBrand brand)
        {
            return brand != null
                ? new Brand
                {
                    Id = brand.Id.FindRallaRiaId(),
                    ReferenceId = brand.ManufacturerId,
                    ReferenceIdSpecified = true,
                    Name = brand.Description
                }
                : null;
        }
    }
}
