/*
 * Declares the import contract that maps ADAPT Logistics Brand objects to framework Brand objects,
 * singly or as a list; the aliases keep the two same-named types apart.
 */
using System.Collections.Generic;
using AdaptBrand = AgGateway.ADAPT.ApplicationDataModel.Logistics.Brand;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using CDFBrand = RallaRia.CommonDataFramework.ObjectModel.Setup.Brand;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IBrandMapper
    {
        List<CDFBrand> Map(List<AdaptBrand> brands);
        CDFBrand Map(AdaptBrand brand);
    }
}
