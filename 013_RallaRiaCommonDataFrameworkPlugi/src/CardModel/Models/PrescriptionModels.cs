/*
 * Links a PrescriptionLayer to its Operation, and describes product use as a Product plus
 * ProductInfo holding a byte color and a list of row ranges.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class JobPrescriptionLayer
    {
        public PrescriptionLayer PrescriptionLayer { get; set; }

        public Operation Operation { get; set; }
    }

    public class ProductUse
    {
        public Product Product { get; set; }

        public ProductInfo ProductInfo { get; set; }
    }

    public class ProductInfo
    {
        /// <summary>
        /// ProductInfo has its own Product reference besides the one in ProductUse; nothing links
        /// the two.
        /// </summary>
        public Product Product { get; set; }

        public byte Color { get; set; }

        public System.Collections.Generic.List<RowRange> RowRanges { get; set; }
    }

    /// <summary>
    /// Start and End are plain ints, and no order between them is enforced.
    /// </summary>
    public class RowRange
    {
        public int Start { get; set; }

        public int End { get; set; }
    }
}
