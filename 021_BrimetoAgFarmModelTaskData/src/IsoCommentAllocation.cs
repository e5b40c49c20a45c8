namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXml element CAN.
    /// </summary>
    [IsoXmlElementName("CAN")]
    internal class IsoCommentAllocation : IsoXmlElement
    {
        /// <summary>
        /// Gets or sets the comment id.
        /// </summary>
        /// <value>The comment id.</value>
        public string CommentId { get; set; }

        /// <summary>
        /// Gets or sets the comment list value id.
        /// </summary>
        /// <value>The comment list value id.</value>
        public string CommentListValueId { get; set; }

        /// <summary>
        /// Gets or sets user text.
        /// </summary>
        /// <value>The user text.</value>
        public string UserText { get; set; }

        /// <summary>
        /// Gets or sets the allocation.
        /// </summary>
        /// <value>The allocation.</value>
        public IsoAllocationStamp Allocation { get; set; }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            // References are kept as raw id strings and are not resolved to comment objects here.
            this.CommentId = element.StringAttribute("A");
            this.CommentListValueId = element.StringAttribute("B");
            // A missing attribute leaves the property null.
            this.UserText = element.StringAttribute("C");
        }

        /// <summary>
        /// Reads the Xml element's child elements into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadChildren(XElement element)
        {
            // Only the first ASP child is read; Allocation stays null when there is none.
            var childElement = element.Element("ASP");
            if (childElement != null)
            {
                // The stamp comes from the repository factory, so the repository decides which
                // type is built.
                var allocation = TaskDataHelper.IsoRepository.NewAllocationStamp();
                allocation.ReadXml(childElement);
                this.Allocation = allocation;
            }
        }
    }
}
