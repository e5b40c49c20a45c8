/*
 * Holds a base station's id, name and three coordinate values, read from and written to attributes
 * A to E of a BSN element. Each value keeps the same attribute letter on read and on write. Only
 * the name passes through Truncate(32) on the way out.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    ///     ISO-XML representation of base station.
    /// </summary>
    [IsoXmlElementName("BSN")]
    internal class IsoBaseStation : IsoIdXmlElement
    {
        public double North { get; private set; }

        public double East { get; private set; }

        public double Up { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
            North = element.DoubleAttribute("C");
            East = element.DoubleAttribute("D");
            Up = element.DoubleAttribute("E");
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Id);
            element.SetAttributeValue("B", Name.Truncate(32));
            element.SetAttributeValue("C", North);
            element.SetAttributeValue("D", East);
            element.SetAttributeValue("E", Up);
        }
    }
}
