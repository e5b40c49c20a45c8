namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Implements the "CCT" isoXml element.
    /// </summary>
    [IsoXmlElementName("CCT")]
    internal class IsoCodedComment : IsoIdXmlElement
    {
        /// <summary>
        /// A list of coded comment list values.
        /// </summary>
        List<IsoCodedCommentListValue> _values = new List<IsoCodedCommentListValue>();

        /// <summary>
        /// Gets the scope of this coded comment.
        /// </summary>
        /// <value>The scope type.</value>
        public IsoCodedCommentScopeType Scope { get; private set; }

        /// <summary>
        /// Gets the group id of this coded comment.
        /// </summary>
        /// <value>The group id.</value>
        public string GroupId { get; private set; }

        /// <summary>
        /// Gets the coded comment list values.
        /// </summary>
        /// <value>The coded comment list values.</value>
        public IEnumerable<IsoCodedCommentListValue> Values
        {
            // Exposed as IEnumerable so callers cannot add to the list through this property; it
            // is filled only by ReadChildren.
            get { return this._values; }
        }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            this.Id = element.StringAttribute("A");
            this.Name = element.StringAttribute("B");
            // A missing or invalid scope reads as 0 and is cast to the enum as it is.
            this.Scope = (IsoCodedCommentScopeType)element.ShortAttribute("C");
            this.GroupId = element.StringAttribute("D");
        }

        /// <summary>
        /// Reads the Xml element's child elements into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadChildren(XElement element)
        {
            // Every CCL child is read in document order; reading the same instance twice adds the
            // values again.
            foreach (XElement childElement in element.Elements("CCL"))
            {
                var ccl = TaskDataHelper.IsoRepository.NewCodedCommentListValue();
                ccl.ReadXml(childElement);
                // Values are appended and never cleared, so repeated reads collect duplicates.
                this._values.Add(ccl);
            }
        }
    }
}
