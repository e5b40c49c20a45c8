using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    ///     ISO-XML representation of a product relation,
    ///     which contains the relation between a product and an abstract quantity.
    /// </summary>
    [IsoXmlElementName("PRN")]
    internal class IsoProductRelation : IsoXmlElement
    {
        public string ProductId { get; set; }

        public long QuantityValue { get; set; }

        protected override void ReadAttributes(XElement element)
        {
            ProductId = element.StringAttribute("A");
            // B is read with a non-nullable reader, unlike the optional values elsewhere, so the
            // quantity is always present in memory. The value is written back unchanged.
            QuantityValue = element.LongAttribute("B");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", ProductId);
            element.SetAttributeValue("B", QuantityValue);
        }
    }
}
