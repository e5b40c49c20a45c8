/*
 * Reads an XML element tagged DLV into a logged value: a DDI, a long value, an element id, and a
 * PGN with start and stop bits. Only reading is defined here. The PGN fields use the non-nullable
 * helpers, unlike the trigger's optional ones.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DLV")]
    class IsoDataLogValue : IsoXmlElement
    {
        public ushort DDI { get; private set; }            // = "A";
        public long Value { get; private set; }            // = "B";

        public string ElementId { get; private set; }       // = "C";

        public ulong PGN { get; private set; }             // = "D";
        public byte PGNStartBit { get; private set; }      // = "E";
        public byte PGNStopBit { get; private set; }       // = "F";

        protected override void ReadAttributes(XElement element)
        {
            DDI = element.DDIAttribute("A");
            Value = element.LongAttribute("B");
            ElementId = element.StringAttribute("C");
            PGN = element.ULongAttribute("D");
            PGNStartBit = element.ByteAttribute("E");
            PGNStopBit = element.ByteAttribute("F");
        }
    }
}
