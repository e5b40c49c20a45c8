/*
 * Holds one CHD element: its object id from attribute A, 0 when missing, and its trimmed text from
 * attribute D, which BaleRecord resolves against a device.
 */
namespace BraviTor
{
    using System.Xml.Linq;

    class ChangeDesignator
    {
        public int ObjectId { get; private set; }
        public string Value { get; private set; }

        public ChangeDesignator(XElement chd)
        {
            ObjectId = chd.GetIntAttribute("A");
            Value = chd.GetAttribute("D").Trim();
        }
    }
}
