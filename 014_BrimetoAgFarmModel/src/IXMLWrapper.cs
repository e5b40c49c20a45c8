using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Interface to wrapper XML and XmlException
    /// </summary>
    public interface IXMLWrapper
    {
        /// <summary>
        /// Gets the attribute from the XElement
        /// </summary>
        /// <param name="element">The XML Element where the attribute resides</param>
        /// <param name="attributeName">The attribute name</param>
        /// <returns>The attribute value. null, if the attribute (or XML Element) doesn't exist </returns>
        string GetAttribute(XElement element, string attributeName);
        /// <summary>
        /// Gets the value for the sub-element
        /// </summary>
        /// <param name="element">The parent element</param>
        /// <param name="elementName">The sub-element to get the value for</param>
        /// <returns>The element value. null if no XML Element exists</returns>
        string GetValue(XElement element, string elementName);
        /// <summary>
        /// Gets the value from inside the element that contains a sub-element 
        /// </summary>
        /// <param name="element">The parent element</param>
        /// <param name="elementName">The sub-element to get the value for</param>
        /// <param name="childElement">The child element where the value exists</param>
        /// <returns>The element value. null if no XML Element exists</returns>
        string GetValue(XElement element, string elementName, string childElement);
    }
}
