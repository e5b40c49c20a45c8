/*
 * Maps a DAN element to three string attributes and an optional ASP allocation stamp child,
 * reading and writing them symmetrically through the base element's attribute and child hooks.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("DAN")]
    internal class IsoDeviceAllocation : IsoXmlElement
    {
        protected override void ReadAttributes(XElement element)
        {
            ClientNAMEValue = element.StringAttribute("A");
            WorkingSetMasterNAMEMask = element.StringAttribute("B");
            DeviceId = element.StringAttribute("C");
        }

        protected override void ReadChildren(XElement element)
        {
            // Element returns only the first ASP child, so any further ASP elements are ignored;
            // with none, Allocation stays null and WriteChildren emits nothing.
            var child = element.Element("ASP");
            if (child != null)
            {
                var allocation = TaskDataHelper.IsoRepository.NewAllocationStamp();
                allocation.ReadXml(child);
                Allocation = allocation;
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            // SetAttributeValue removes the attribute when given null, so unset strings are left
            // out rather than written empty.
            element.SetAttributeValue("A", ClientNAMEValue);
            element.SetAttributeValue("B", WorkingSetMasterNAMEMask);
            element.SetAttributeValue("C", DeviceId);
        }

        protected override void WriteChildren(XElement element)
        {
            Allocation?.WriteXml(element);
        }

        public string ClientNAMEValue { get; set; }
        public string WorkingSetMasterNAMEMask { get; set; }
        public string DeviceId { get; set; }
        public IsoAllocationStamp Allocation { get; set; }
    }
}
