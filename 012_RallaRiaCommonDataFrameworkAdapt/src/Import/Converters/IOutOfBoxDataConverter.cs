/*
 * Declares the import contract with four conversions from ADAPT values into framework setup types:
 * a product type from a Product, an implement type and a machine type each from an
 * EnumeratedValue, and a Crop.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using CommonEquipment = RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApi = AgGateway.ADAPT.ApplicationDataModel;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    public interface IOutOfBoxDataConverter
    {
        /// <summary>
        /// isCarrier defaults to false, so callers that omit it request the non-carrier conversion.
        /// </summary>
        CDF.ProductType ConvertProductType(Product product, bool isCarrier = false);
        CDF.ImplementType ConvertImplementType(EnumeratedValue deviceElementType);
        CDF.MachineType ConvertMachineType(EnumeratedValue deviceElementType);
        CommonEquipment.Crop ConvertCrop(Crop crop);
    }
}
