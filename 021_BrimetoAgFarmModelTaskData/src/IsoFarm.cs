/*
 * Maps an FRM farm element to an id, a name, postal address fields and a customer id; the address
 * fields can be set only by reading XML.
 */
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("FRM")]
    internal class IsoFarm : IsoIdXmlElement
    {
        public string Street { get; private set; }

        public string POBox { get; private set; }

        public string PostalCode { get; private set; }

        public string City { get; private set; }

        public string State { get; private set; }

        public string Country { get; private set; }

        public string CustomerId { get; set; }

        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
            Street = element.StringAttribute("C");
            POBox = element.StringAttribute("D");
            PostalCode = element.StringAttribute("E");
            City = element.StringAttribute("F");
            State = element.StringAttribute("G");
            Country = element.StringAttribute("H");
            CustomerId = element.StringAttribute("I");
        }

        protected override void WriteAttributes(XElement element)
        {
            // Id and CustomerId are written as they are, while the text fields pass through
            // Truncate, with the postal code given a limit of 10 instead of 32.
            element.SetAttributeValue("A", Id);
            element.SetAttributeValue("B", Name.Truncate(32));
            element.SetAttributeValue("C", Street.Truncate(32));
            element.SetAttributeValue("D", POBox.Truncate(32));
            element.SetAttributeValue("E", PostalCode.Truncate(10));
            element.SetAttributeValue("F", City.Truncate(32));
            element.SetAttributeValue("G", State.Truncate(32));
            element.SetAttributeValue("H", Country.Truncate(32));
            element.SetAttributeValue("I", CustomerId);
        }
    }
}
