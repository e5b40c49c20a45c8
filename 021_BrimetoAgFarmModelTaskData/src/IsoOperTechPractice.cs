/*
 * Reads an OTP element's two string attributes, a cultural practice id and an operation technique
 * id, into read-only properties; no write override is defined here.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("OTP")]
    internal class IsoOperTechPractice : IsoXmlElement
    {
        public string CulturalPracticeId { get; private set; }

        public string OperationTechniqueId { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            CulturalPracticeId = element.StringAttribute("A");
            OperationTechniqueId = element.StringAttribute("B");
        }
    }
}
