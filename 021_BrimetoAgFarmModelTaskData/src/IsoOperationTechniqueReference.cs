/*
 * Reads the single attribute A of an OTR element as an operation technique id; the property is set
 * only by reading.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("OTR")]
    internal class IsoOperationTechniqueReference : IsoXmlElement
    {
        public string OperationTechniqueId { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            OperationTechniqueId = element.StringAttribute("A");
        }
    }
}
