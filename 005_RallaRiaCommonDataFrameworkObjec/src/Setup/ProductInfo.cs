using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The product of an operation, its colour and the rows it goes on.
    /// </summary>
    public class ProductInfo
    {
        public Product Product { get; set; }

        public byte Color { get; set; }

        public IEnumerable<RowRange> RowRanges { get; set; }
    }
}
