/*
 * Reads and writes a DVP element holding an object id, an integer offset, a scale factor, a
 * decimal count and a unit label; no conversion of values is done here.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DVP")]
    internal class IsoDeviceValuePresentation : IsoXmlElement
    {
        public ushort ObjectId { get; private set; }

        public long Offset { get; private set; }

        public double Scale { get; private set; }

        public byte Decimals { get; private set; }

        public string UnitDescription { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            ObjectId = element.UShortAttribute("A");
            Offset = element.LongAttribute("B");
            Scale = element.DoubleAttribute("C");
            Decimals = element.ByteAttribute("D");
            UnitDescription = element.StringAttribute("E");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", ObjectId);
            element.SetAttributeValue("B", Offset);
            // Scale is passed as a double, so XAttribute formats it with XmlConvert rather than
            // with the current locale.
            element.SetAttributeValue("C", Scale);
            element.SetAttributeValue("D", Decimals);
            element.SetAttributeValue("E", UnitDescription.Truncate(32));
        }
    }
}
