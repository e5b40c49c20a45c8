/*
 * Reads an OTQ element's id from attribute A and its name from attribute B into the inherited Id
 * and Name.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("OTQ")]
    internal class IsoOperationTechnique : IsoIdXmlElement
    {
        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
        }
    }
}
