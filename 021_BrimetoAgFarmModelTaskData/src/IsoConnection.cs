namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXml element CNN.
    /// </summary>
    [IsoXmlElementName("CNN")]
    internal class IsoConnection : IsoXmlElement
    {
        /// <summary>
        /// Gets the Id of device 0.
        /// </summary>
        /// <value>The Id of device 0.</value>
        public string DeviceId0 { get; private set; }

        /// <summary>
        /// Gets the Id of element 0.
        /// </summary>
        /// <value>The Id of element 0.</value>
        public string ElementId0 { get; private set; }

        /// <summary>
        /// Gets the Id of device 1.
        /// </summary>
        /// <value>The Id of device 1.</value>
        public string DeviceId1 { get; private set; }

        /// <summary>
        /// Gets the Id of element 1.
        /// </summary>
        /// <value>The Id of element 1.</value>
        public string ElementId1 { get; private set; }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            // A connection links element B of device A to element D of device C, all kept as raw
            // id strings.
            this.DeviceId0 = element.StringAttribute("A");
            this.ElementId0 = element.StringAttribute("B");
            this.DeviceId1 = element.StringAttribute("C");
            // Ids are not checked against existing devices here; missing attributes leave nulls.
            this.ElementId1 = element.StringAttribute("D");
        }
    }
}
