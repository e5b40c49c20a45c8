/*
 * Reads and writes a WKR element describing a worker. Id, Name, first name, postal address parts,
 * phone numbers, licence number and email map one-to-one onto attributes A to M. Every text value
 * is truncated to a fixed length on writing. GetFullName joins the first name and Name for
 * display.
 */
using System;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    //<!ELEMENT WKR EMPTY>
    //<!ATTLIST WKR
    // A CDATA #REQUIRED
    // B CDATA #REQUIRED
    // C CDATA #IMPLIED
    // D CDATA #IMPLIED
    // E CDATA #IMPLIED
    // F CDATA #IMPLIED
    // G CDATA #IMPLIED
    // H CDATA #IMPLIED
    // I CDATA #IMPLIED
    // J CDATA #IMPLIED
    // K CDATA #IMPLIED
    // L CDATA #IMPLIED
    // M CDATA #IMPLIED
    //>
    [IsoXmlElementName("WKR")]
    internal class IsoWorker : IsoIdXmlElement
    {
        /// <summary>
        /// Every property declared here has a private setter and is filled only by ReadAttributes,
        /// except LicenseNumber, which alone can be set from outside.
        /// </summary>
        public string FirstName { get; private set; }

        public string Street { get; private set; }

        public string POBox { get; private set; }

        public string PostalCode { get; private set; }

        public string City { get; private set; }

        public string State { get; private set; }

        public string Country { get; private set; }

        public string Phone { get; private set; }

        public string Mobile { get; private set; }

        public string LicenseNumber { get; set; }

        public string Email { get; private set; }

        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
            FirstName = element.StringAttribute("C");
            Street = element.StringAttribute("D");
            POBox = element.StringAttribute("E");
            PostalCode = element.StringAttribute("F");
            City = element.StringAttribute("G");
            State = element.StringAttribute("H");
            Country = element.StringAttribute("I");
            Phone = element.StringAttribute("J");
            Mobile = element.StringAttribute("K");
            LicenseNumber = element.StringAttribute("L");
            Email = element.StringAttribute("M");
        }

        protected override void WriteAttributes(XElement element)
        {
            // Length limits are 32 characters for most fields, 10 for PostalCode, 20 for Phone and
            // Mobile, and 64 for Email. For example, a 40-character Street is cut to 32
            // characters.
            element.SetAttributeValue("A", Id);
            element.SetAttributeValue("B", Name.Truncate(32));
            element.SetAttributeValue("C", FirstName.Truncate(32));
            element.SetAttributeValue("D", Street.Truncate(32));
            element.SetAttributeValue("E", POBox.Truncate(32));
            element.SetAttributeValue("F", PostalCode.Truncate(10));
            element.SetAttributeValue("G", City.Truncate(32));
            element.SetAttributeValue("H", State.Truncate(32));
            element.SetAttributeValue("I", Country.Truncate(32));
            element.SetAttributeValue("J", Phone.Truncate(20));
            element.SetAttributeValue("K", Mobile.Truncate(20));
            element.SetAttributeValue("L", LicenseNumber.Truncate(32));
            element.SetAttributeValue("M", Email.Truncate(64));
        }

        public string GetFullName()
        {
            // When FirstName is null or empty, only Name is returned. Otherwise the two are joined
            // by a single space, so a FirstName of "X" and a Name of "Y" give "X Y".
            if (String.IsNullOrEmpty(FirstName)) return Name;
            string result = String.Format("{0} {1}", FirstName, Name);
            return result;
        }
    }
}
