/*
 * Reads and writes a DOR element, whose single attribute A holds the object id of a device object
 * that IsoDeviceElement.Initialize later looks up.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DOR")]
    internal class IsoDeviceObjectReference : IsoXmlElement
    {
        public ushort ObjectId { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            ObjectId = element.UShortAttribute("A");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", ObjectId);
        }
    }
}
