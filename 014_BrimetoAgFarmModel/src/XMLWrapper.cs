using System.Linq;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// This class provides simple abstraction to Linq to XML
    /// This gives us the ability to unit test as we can inject a mock object for our IXMLWrapper interface.
    /// </summary>
    public class XMLWrapper : IXMLWrapper
    {
        /// <summary>
        /// Returns the first attribute with this name, or null when there is none.
        /// </summary>
        public string GetAttribute(XElement element, string attributeName)
        {
            return element.Attributes(attributeName).Select(a => a.Value).FirstOrDefault();
        }

        /// <summary>
        /// Matches a child element that contains a nested element with the same name, then takes
        /// that nested element's attribute.
        /// </summary>
        public string GetAttribute(XElement element, string childElement, string attributeName)
        {
            return element
                .Elements()
                .Where(el => el.Name == childElement && el.Element(childElement) != null && el.Element(childElement).Attribute(attributeName) != null)
                .Select(el => el.Element(childElement).Attribute(attributeName).Value)
                .FirstOrDefault();
        }

        public string GetValue(XElement element, string elementName)
        {
            return element.Elements(elementName).Select(e => e.Value).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first child element's value that has the given grandchild, or null.
        /// </summary>
        public string GetValue(XElement element, string elementName, string childElement)
        {
            return element
                .Elements(elementName)
                .Where(el => el.Element(childElement) != null)
                .Select(el => el.Element(childElement).Value)
                .FirstOrDefault();
        }
    }
}
