/*
 * Declares a list form and a single form for crop varieties, catalog first, with the setup variety
 * type aliased as CDFCropVariety.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using CDFCropVariety = RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup crop varieties into catalog crop varieties.
    /// </summary>
    public interface ICropVarietyMapper
    {
        /// <summary>
        /// Takes a list of setup varieties and returns a list.
        /// </summary>
        List<CropVariety> Map(Catalog catalog, List<CDFCropVariety> cropVarieties);
        CropVariety Map(Catalog catalog, CDFCropVariety cdfCropVariety);
    }
}
