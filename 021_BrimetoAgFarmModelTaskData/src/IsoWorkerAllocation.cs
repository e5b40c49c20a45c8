/*
 * Reads and writes a WAN element linking a worker id, held in attribute A, with an optional ASP
 * allocation stamp child. The stamp is created through TaskDataHelper.IsoRepository when reading
 * and written only when present, so an element without ASP round-trips without one.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    //<!ELEMENT WAN (
    // ASP
    //)>
    //<!ATTLIST WAN
    // A CDATA #REQUIRED
    //>

    [IsoXmlElementName("WAN")]
    internal class IsoWorkerAllocation : IsoXmlElement
    {
        public string WorkerId { get; set; }

        public IsoAllocationStamp Allocation { get; set; }

        protected override void ReadAttributes(XElement element)
        {
            WorkerId = element.StringAttribute("A");
        }

        protected override void ReadChildren(XElement element)
        {
            XElement allocationStampElement = element.Element("ASP");
            if (allocationStampElement != null)
            {
                IsoAllocationStamp allocation = TaskDataHelper.IsoRepository.NewAllocationStamp();
                allocation.ReadXml(allocationStampElement);
                Allocation = allocation;
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", WorkerId);
        }

        protected override void WriteChildren(XElement element)
        {
            // Allocation stays null when no ASP child was read, so this check skips writing the
            // child rather than dereferencing null.
            if (Allocation != null)
            {
                Allocation.WriteXml(element);
            }
        }
    }
}
