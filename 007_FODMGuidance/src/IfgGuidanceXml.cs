/*
 * Declares the internal contract for writing an object into an open XmlWriter and filling it from
 * an XmlNode.
 */
using System.Xml;

namespace FODM.Guidance
{
    internal interface IfgGuidanceXml
    {
        void AppendXml(XmlWriter writer);
        void ImportXmlNode(XmlNode node);
    }
}
