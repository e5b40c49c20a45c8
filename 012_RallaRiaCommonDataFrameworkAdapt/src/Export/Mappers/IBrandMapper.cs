/*
 * Declares a bulk and a single brand mapping, each given the catalog to map into.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup brands into catalog brands.
    /// </summary>
    public interface IBrandMapper
    {
        /// <summary>
        /// Takes any enumerable and returns a list.
        /// </summary>
        List<Brand> Map(IEnumerable<ObjectModel.Setup.Brand> cdfBrands, Catalog catalog);
        Brand Map(ObjectModel.Setup.Brand cdfBrand, Catalog catalog);
    }
}
