namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXml element CVT.
    /// </summary>
    [IsoXmlElementName("CVT")]
    internal class IsoCropVariety : IsoIdXmlElement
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

        /// <summary>
        /// Writes the Xml element's attributes from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", this.Id);
            // Names longer than 32 characters are cut when written.
            element.SetAttributeValue("B", this.Name.Truncate(32));
        }
    }
}
