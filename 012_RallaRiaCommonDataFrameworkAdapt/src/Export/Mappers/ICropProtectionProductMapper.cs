/*
 * Declares a list form and a single form of chemical mapping, each taking the catalog first.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup chemicals into catalog crop protection products.
    /// </summary>
    public interface ICropProtectionProductMapper
    {
        /// <summary>
        /// Takes and returns lists rather than enumerables.
        /// </summary>
        List<CropProtectionProduct> Map(Catalog catalog, List<Chemical> chemicals);
        CropProtectionProduct Map(Catalog catalog, Chemical chemical);
    }
}
