/*
 * Reads a GAN element into a guidance allocation. Attribute A gives the guidance group id, an
 * optional ASP child becomes the allocation stamp, and every GST child becomes a guidance shift,
 * kept in document order. Each child object comes from the repository factory and parses itself
 * through ReadXml. Only the read hooks are overridden here.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    ///     ISO-XML representation of a guidance allocation,
    ///     including shifts
    /// </summary>
    [IsoXmlElementName("GAN")]
    internal class IsoGuidanceAllocation : IsoXmlElement
    {
        /// <summary>
        /// Shifts are appended and never cleared, so reading twice into one instance keeps both
        /// sets.
        /// </summary>
        private List<IsoGuidanceShift> _guidanceShifts = new List<IsoGuidanceShift>();

        public string GuidanceGroupId { get; private set; }

        public IsoAllocationStamp Allocation { get; private set; }

        public IEnumerable<IsoGuidanceShift> GuidanceShifts
        {
            get { return _guidanceShifts; }
        }

        protected override void ReadAttributes(XElement element)
        {
            GuidanceGroupId = element.StringAttribute("A");
        }

        protected override void ReadChildren(XElement element)
        {
            // Element returns only the first ASP child, and any further ones are ignored; with
            // none, Allocation stays null.
            var asp = element.Element("ASP");
            if (asp != null)
            {
                var allocation = TaskDataHelper.IsoRepository.NewAllocationStamp();
                allocation.ReadXml(asp);
                Allocation = allocation;
            }
            foreach (var gst in element.Elements("GST"))
            {
                var guidanceShift = TaskDataHelper.IsoRepository.NewGuidanceShift();
                guidanceShift.ReadXml(gst);
                _guidanceShifts.Add(guidanceShift);
            }
        }
    }
}
