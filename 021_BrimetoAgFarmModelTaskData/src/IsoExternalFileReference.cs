/*
 * Reads and writes an XFR element's file name and file type; the Document property is neither read
 * nor written here and is left for callers to fill.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("XFR")]
    internal class IsoExternalFileReference : IsoXmlElement
    {
        public XDocument Document { get; set; }

        public string Filename { get; set; }

        public IsoExternalFileReferenceType FileType { get; set; }

        protected override void ReadAttributes(XElement element)
        {
            Filename = element.StringAttribute("A");
            // Read as a short, then widened to int for the enum cast.
            FileType = (IsoExternalFileReferenceType)(int)element.ShortAttribute("B");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Filename);
            element.SetAttributeValue("B", (int)FileType);
        }
    }
}
