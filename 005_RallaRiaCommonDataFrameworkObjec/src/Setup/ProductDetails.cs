using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One named value of a product.
    /// </summary>
    public class ProductDetails : UniqueEntity
    {
        public VariableNumber Value { get; set; }

        public DefinedTypeValue Type { get; set; }
    }
}
