namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// Base class for IsoXmlElements
    /// </summary>
    internal class IsoXmlElement
    {
        /// <summary>
        /// The XElement 
        /// </summary>
        XElement element;

        /// <summary>
        /// Gets the Xml element of this instance.
        /// </summary>
        /// <value>The element.</value>
        public XElement Element
        {
            get { return this.element; }
        }

        /// <summary>
        /// Reads XML from the passed element into this instance.
        /// </summary>
        /// <param name="element">The element.</param>
        public void ReadXml(XElement element)
        {
            // Attributes are read before children, and the element is stored only after both, so
            // Element stays null until the whole read has finished.
            this.ReadAttributes(element);
            this.ReadChildren(element);
            // Keeping the source element lets WriteXml update it in place instead of creating a
            // new one.
            this.element = element;
        }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected virtual void ReadAttributes(XElement element)
        {
        }

        /// <summary>
        /// Reads the Xml element's child elements into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected virtual void ReadChildren(XElement element)
        {
        }

        /// <summary>
        /// Writes the XML the passsed parent element..
        /// </summary>
        /// <param name="parent">The parent.</param>
        public void WriteXml(XElement parent)
        {
            // A null element means the instance was never read from XML, so a new element has to
            // be created before anything can be written.
            if (this.element == null)
            {
                // Created from new() ?
                var att = this.GetAttribute<IsoXmlElementNameAttribute>();
                // Without an IsoXmlElementName attribute there is no element name, so nothing is
                // created or written.
                if (att != null)
                {
                    this.element = new XElement(att.Name);
                    // With a null parent the new element is still kept and filled, but it is not
                    // attached to any tree.
                    if (parent != null)
                    {
                        parent.Add(this.element);
                    }
                }
            }

            // An element that was read from XML is written back into the same XElement and not
            // added to the parent again.
            if (this.element != null)
            {
                this.WriteAttributes(this.element);
                // Attributes are written before children, the same order used when reading.
                this.WriteChildren(this.element);
            }
        }

        /// <summary>
        /// Writes the Xml element's attributes from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected virtual void WriteAttributes(XElement element)
        {
        }

        /// <summary>
        /// Writes the Xml element's child elements from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected virtual void WriteChildren(XElement element)
        {
        }
    }
}
