/*
 * Maps an XML element tagged DLT to a data-log trigger and back. Attributes A to L each map to one
 * property: the DDI, trigger method, distance and time intervals, thresholds, element and
 * value-presentation ids, and PGN bit range. ReadAttributes fills the properties from an element,
 * and WriteAttributes sets the same letters back. Values that may be absent are nullable, so an
 * unset value stays unset on a round trip.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DLT")]
    class IsoDataLogTrigger : IsoXmlElement
    {
        public ushort DDI { get; set; }  // hexadecimal DDI
        public IsoDataLogTriggerMethodType Method { get; set; }

        public long? DistanceInterval { get; private set; }   // = "C";
        public long? TimeInterval { get; private set; }   // = "D";
        public long? ThresholdMin { get; private set; }   // = "E";
        public long? ThresholdMax { get; private set; }   // = "F";
        public long? ThresholdChange { get; private set; }   // = "G";

        public string ElementId { get; private set; }  // = "H";
        public string ValuePresentationId { get; private set; }  // = "I";

        public ulong? PGN { get; private set; }   // = "J";
        public byte? PGNStartBit { get; private set; }   // = "K";
        public byte? PGNStopBit { get; private set; }   // = "L";

        protected override void ReadAttributes(XElement element)
        {
            DDI = element.DDIAttribute("A");
            // The short is cast straight to the enum, so a number with no named member is kept as
            // that number rather than rejected.
            Method = (IsoDataLogTriggerMethodType)element.ShortAttribute("B");
            DistanceInterval = element.NullableLongAttribute("C");
            TimeInterval = element.NullableLongAttribute("D");
            ThresholdMin = element.NullableLongAttribute("E");
            ThresholdMax = element.NullableLongAttribute("F");
            ThresholdChange = element.NullableLongAttribute("G");
            ElementId = element.StringAttribute("H");
            ValuePresentationId = element.StringAttribute("I");
            PGN = element.NullableULongAttribute("J");
            PGNStartBit = element.NullableByteAttribute("K");
            PGNStopBit = element.NullableByteAttribute("L");
        }

        protected override void WriteAttributes(XElement element)
        {
            // "X4" gives at least four uppercase hex digits, so DDI 1 is written as "0001" and
            // 0xABCD as "ABCD".
            element.SetAttributeValue("A", DDI.ToString("X4"));
            // The enum is written as its integer, the form ReadAttributes reads back through
            // ShortAttribute.
            element.SetAttributeValue("B", (int)Method);
            // SetAttributeValue removes the attribute when given null, so an unset optional value
            // leaves no attribute rather than an empty one.
            element.SetAttributeValue("C", DistanceInterval);
            element.SetAttributeValue("D", TimeInterval);
            element.SetAttributeValue("E", ThresholdMin);
            element.SetAttributeValue("F", ThresholdMax);
            element.SetAttributeValue("G", ThresholdChange);
            element.SetAttributeValue("H", ElementId);
            element.SetAttributeValue("I", ValuePresentationId);
            element.SetAttributeValue("J", PGN);
            element.SetAttributeValue("K", PGNStartBit);
            element.SetAttributeValue("L", PGNStopBit);
        }
    }
}
