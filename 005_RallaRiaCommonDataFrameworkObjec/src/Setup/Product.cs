using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// Anything that can be applied, planted or harvested.
    /// </summary>
    public class Product : UniqueReferenceEntity
    {
        public Brand Brand { get; set; }

        public List<ProductDetails> ProductDetails { get; set; }
    }
}
