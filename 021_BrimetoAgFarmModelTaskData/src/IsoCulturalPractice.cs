namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXml CPC element.
    /// </summary>
    [IsoXmlElementName("CPC")]
    internal class IsoCulturalPractice : IsoIdXmlElement
    {
        /// <summary>
        /// The list of operation techniques.
        /// </summary>
        List<IsoOperationTechniqueReference> _techniques = new List<IsoOperationTechniqueReference>();

        /// <summary>
        /// Gets the list of isoOperationTechniqueReferences
        /// </summary>
        /// <value>The isoOperationTechniqueReferences.</value>
        public IEnumerable<IsoOperationTechniqueReference> Techniques
        {
            get { return this._techniques; }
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
            // Each OTR child becomes a reference in document order; the list is never cleared.
            foreach (XElement childElement in element.Elements("OTR"))
            {
                var otr = TaskDataHelper.IsoRepository.NewOperationTechniqueReference();
                otr.ReadXml(childElement);
                this._techniques.Add(otr);
            }
        }
    }
}
