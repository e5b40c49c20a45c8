/*
 * Holds one DLV element: the DDI parsed as hexadecimal from attribute A, a decimal long value from
 * B, and the element id text from C, with 0 or an empty string when missing.
 */
namespace BraviTor
{
    using System.Xml.Linq;

    class DataLogVariable
    {
        public int DDI { get; private set; }
        public string ElementId { get; private set; }
        public long Value { get; private set; }

        public DataLogVariable(XElement dlv)
        {
            DDI = dlv.GetDDIAttribute("A");
            Value = dlv.GetLongAttribute("B");
            ElementId = dlv.GetAttribute("C");
        }
    }
}
