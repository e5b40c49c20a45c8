namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Implementation of the isoXml element CLD.
    /// </summary>
    [IsoXmlElementName("CLD")]
    internal class IsoColourLegend : IsoIdXmlElement
    {
        /// <summary>
        /// The list of colour ranges.
        /// </summary>
        List<IsoColourRange> _ranges = new List<IsoColourRange>();

        /// <summary>
        /// Gets or sets the default colour.
        /// </summary>
        /// <value>The default colour.</value>
        public byte? DefaultColour { get; set; }

        /// <summary>
        /// Gets the ranges.
        /// </summary>
        /// <value>The ranges.</value>
        public IEnumerable<IsoColourRange> Ranges
        {
            get { return this._ranges; }
        }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            this.Id = element.StringAttribute("A");
            // Nullable so that a legend without a default colour stays distinct from colour 0.
            this.DefaultColour = element.NullableByteAttribute("B");
        }

        /// <summary>
        /// Reads the Xml element's child elements into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadChildren(XElement element)
        {
            // Ranges are kept in document order; the comparer sorts them itself before comparing.
            foreach (XElement childElement in element.Elements("CRG"))
            {
                var crg = TaskDataHelper.IsoRepository.NewColourRange();
                crg.ReadXml(childElement);
                // The list is never cleared, so reading twice duplicates the ranges.
                this._ranges.Add(crg);
            }
        }

        /// <summary>
        /// Writes the Xml element's attributes from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", this.Id);
            // A null default colour removes attribute "B" rather than writing an empty value.
            element.SetAttributeValue("B", this.DefaultColour);
        }

        /// <summary>
        /// Writes the Xml element's child elements from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteChildren(XElement element)
        {
            // Ranges are written in list order, including any added through AddRange.
            foreach (var range in this._ranges)
            {
                range.WriteXml(element);
            }            
        }

        /// <summary>
        /// Adds the range.
        /// </summary>
        /// <param name="range">The range.</param>
        public void AddRange(IsoColourRange range)
        {
            // The range is only added to the list; its element is created when WriteChildren runs.
            this._ranges.Add(range);
        }
    }
}
