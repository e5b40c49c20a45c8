/*
 * Declares a bulk and a single crop mapping into the given catalog, with the setup crop type told
 * apart by the CdfCrop alias.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using Crop = AgGateway.ADAPT.ApplicationDataModel.Products.Crop;
using CdfCrop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup crops into catalog crops.
    /// </summary>
    public interface ICropMapper
    {
        List<Crop> Map(IEnumerable<CdfCrop> cdfCrops, Catalog catalog);
        Crop Map(CdfCrop cdfCrop, Catalog catalog);
    }
}
