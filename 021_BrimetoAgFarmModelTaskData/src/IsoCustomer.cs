namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Xml.Linq;

    /// <summary>
    /// Implements the isoXmlElement "CTR".
    /// </summary>
    [IsoXmlElementName("CTR")]
    internal class IsoCustomer : IsoIdXmlElement
    {
        /// <summary>
        /// Gets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName { get; private set; }

        /// <summary>
        /// Gets the street.
        /// </summary>
        /// <value>The street.</value>
        public string Street { get; private set; }

        /// <summary>
        /// Gets the PO box.
        /// </summary>
        /// <value>The PO box.</value>
        public string POBox { get; private set; }

        /// <summary>
        /// Gets the postal code.
        /// </summary>
        /// <value>The postal code.</value>
        public string PostalCode { get; private set; }

        /// <summary>
        /// Gets the city.
        /// </summary>
        /// <value>The city.</value>
        public string City { get; private set; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public string State { get; private set; }

        /// <summary>
        /// Gets the country.
        /// </summary>
        /// <value>The country.</value>
        public string Country { get; private set; }

        /// <summary>
        /// Gets the phone.
        /// </summary>
        /// <value>The phone.</value>
        public string Phone { get; private set; }

        /// <summary>
        /// Gets the mobile.
        /// </summary>
        /// <value>The mobile.</value>
        public string Mobile { get; private set; }

        /// <summary>
        /// Gets the fax.
        /// </summary>
        /// <value>The fax.</value>
        public string Fax { get; private set; }

        /// <summary>
        /// Gets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email { get; private set; }

        /// <summary>
        /// Reads the Xml element's attributes into this instance. 
        /// Overload to implement from XML attributes.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void ReadAttributes(XElement element)
        {
            // Attributes A to M map in order to id, last name, first name, then address and
            // contact fields; a missing attribute leaves the property null.
            this.Id = element.StringAttribute("A");
            this.Name = element.StringAttribute("B");
            this.FirstName = element.StringAttribute("C");
            this.Street = element.StringAttribute("D");
            this.POBox = element.StringAttribute("E");
            this.PostalCode = element.StringAttribute("F");
            this.City = element.StringAttribute("G");
            this.State = element.StringAttribute("H");
            this.Country = element.StringAttribute("I");
            this.Phone = element.StringAttribute("J");
            this.Mobile = element.StringAttribute("K");
            this.Fax = element.StringAttribute("L");
            this.Email = element.StringAttribute("M");
        }

        /// <summary>
        /// Writes the Xml element's attributes from this instance. 
        /// Overload to implement.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", this.Id);
            // Each field is cut to its own limit on write: 32 for names and address lines, 10 for
            // postal code, 20 for phone numbers and 64 for email. Longer values read from a file
            // lose their tail when written back.
            element.SetAttributeValue("B", this.Name.Truncate(32));
            element.SetAttributeValue("C", this.FirstName.Truncate(32));
            element.SetAttributeValue("D", this.Street.Truncate(32));
            element.SetAttributeValue("E", this.POBox.Truncate(32));
            element.SetAttributeValue("F", this.PostalCode.Truncate(10));
            element.SetAttributeValue("G", this.City.Truncate(32));
            element.SetAttributeValue("H", this.State.Truncate(32));
            element.SetAttributeValue("I", this.Country.Truncate(32));
            element.SetAttributeValue("J", this.Phone.Truncate(20));
            element.SetAttributeValue("K", this.Mobile.Truncate(20));
            element.SetAttributeValue("L", this.Fax.Truncate(20));
            element.SetAttributeValue("M", this.Email.Truncate(64));
        }

        /// <summary>
        /// Gets the name of the full.
        /// </summary>
        /// <returns>The name of the full.</returns>
        public string GetFullName()
        {
            // Without a first name, only Name is returned, so there is no leading space.
            if (string.IsNullOrEmpty(this.FirstName))
            {
                return this.Name;
            }

            // For example FirstName "Anna" and Name "Berg" give "Anna Berg".
            return this.FirstName + " " + this.Name;
        }
    }
}
