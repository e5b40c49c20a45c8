namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// CRG - Implements the isoXml CRG element.
    /// </summary>
    [IsoXmlElementName("CRG")]
    internal class IsoColourRange : IsoXmlElement
    {
        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        public long MinimumValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public long MaximumValue { get; set; }

        /// <summary>
        /// Gets or sets the colour.
        /// </summary>
        /// <value>The colour.</value>
        public byte Colour { get; set; }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            // Missing or invalid limits read as 0.
            this.MinimumValue = element.LongAttribute("A");
            this.MaximumValue = element.LongAttribute("B");
            // Colour values outside 0 to 255 read as 0.
            this.Colour = element.ByteAttribute("C");
        }

        /// <summary>
        /// Writes the Xml element's attributes from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteAttributes(XElement element)
        {
            // Values are written back as integers without change, so a range survives a read and
            // write round trip.
            element.SetAttributeValue("A", this.MinimumValue);
            element.SetAttributeValue("B", this.MaximumValue);
            element.SetAttributeValue("C", this.Colour);
        }
    }
}
