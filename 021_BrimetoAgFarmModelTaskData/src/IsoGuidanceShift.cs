/*
 * Reads a GST element into a guidance shift. Attributes A and B give the group and pattern ids it
 * refers to. C to E give optional whole-number east shift, north shift and propagation offset. An
 * optional ASP child becomes its allocation stamp. Only the read hooks are overridden here.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    ///     ISO-XML representation of a guidance shift,
    ///     which contains allocation information
    /// </summary>
    [IsoXmlElementName("GST")]
    internal class IsoGuidanceShift : IsoXmlElement
    {
        public string GuidanceGroupId { get; private set; }

        public string GuidancePatternId { get; private set; }

        public long? EastShift { get; private set; }

        public long? NorthShift { get; private set; }

        public long? PropagationOffset { get; private set; }

        public IsoAllocationStamp Allocation { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            GuidanceGroupId = element.StringAttribute("A");
            GuidancePatternId = element.StringAttribute("B");
            EastShift = element.NullableLongAttribute("C");
            NorthShift = element.NullableLongAttribute("D");
            PropagationOffset = element.NullableLongAttribute("E");
        }

        protected override void ReadChildren(XElement element)
        {
            // Element finds only the first ASP child; with none, Allocation stays null.
            var asp = element.Element("ASP");
            if (asp != null)
            {
                var allocation = TaskDataHelper.IsoRepository.NewAllocationStamp();
                allocation.ReadXml(asp);
                Allocation = allocation;
            }
        }
    }
}
