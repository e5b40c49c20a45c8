namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXml element CTP.
    /// </summary>
    [IsoXmlElementName("CTP")]
    internal class IsoCropType : IsoIdXmlElement
    {
        /// <summary>
        /// The list of crop varieties.
        /// </summary>
        List<IsoCropVariety> _varieties = new List<IsoCropVariety>();

        /// <summary>
        /// Gets the varieties.
        /// </summary>
        /// <value>The varieties.</value>
        public IEnumerable<IsoCropVariety> Varieties
        {
            // Exposed read-only; AddVariety and ReadChildren are the only ways to add entries.
            get { return this._varieties; }
        }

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
        /// Reads the Xml element's child elements into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadChildren(XElement element)
        {
            // Varieties are read in document order; reading the same instance twice adds them
            // again.
            foreach (XElement childElement in element.Elements("CVT"))
            {
                var cvt = TaskDataHelper.IsoRepository.NewCropVariety();
                cvt.ReadXml(childElement);
                // The list is never cleared before new varieties are added.
                this._varieties.Add(cvt);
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
            // The name is limited to 32 characters on write, so a longer name read from a file is
            // written back shortened.
            element.SetAttributeValue("B", this.Name.Truncate(32));
        }

        /// <summary>
        /// Writes the Xml element's child elements from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteChildren(XElement element)
        {
            // Varieties are written as child elements after the crop type's own attributes.
            foreach (var variety in this._varieties)
            {
                variety.WriteXml(element);
            }
        }

        /// <summary>
        /// Adds the isoCropVariety.
        /// </summary>
        /// <param name="isoCropVariety">The isoCropVariety.</param>
        public void AddVariety(IsoCropVariety isoCropVariety)
        {
            // The variety is only added to the list; its element is created when WriteChildren
            // runs.
            this._varieties.Add(isoCropVariety);
        }
    }
}
