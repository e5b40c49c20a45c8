namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXml "CCL" element.
    /// </summary>
    [IsoXmlElementName("CCL")]
    internal class IsoCodedCommentListValue : IsoIdXmlElement
    {
        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            // A missing attribute leaves the property null.
            this.Id = element.StringAttribute("A");
            this.Name = element.StringAttribute("B");
        }
    }
}
