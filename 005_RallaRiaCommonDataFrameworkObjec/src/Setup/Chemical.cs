/*
 * Adds a product type and a restricted-use flag to EpaProduct, and the nullable flag has a
 * separate Specified companion.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A crop protection product.
    /// </summary>
    public class Chemical : EpaProduct
    {
        public ProductType ChemicalType { get; set; }

        public bool? IsRestrictedUse { get; set; }

        public bool IsRestrictedUseSpecified { get; set; }
    }
}
