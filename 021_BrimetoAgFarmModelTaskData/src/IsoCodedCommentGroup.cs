namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXml CCG element.
    /// </summary>
    [IsoXmlElementName("CCG")]
    internal class IsoCodedCommentGroup : IsoIdXmlElement
    {
        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            // Only Id and Name are read; there are no child elements to read.
            this.Id = element.StringAttribute("A");
            this.Name = element.StringAttribute("B");
        }
    }
}
