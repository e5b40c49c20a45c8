namespace RallaRia.Representation.UnitSystem
{
    /// <summary>
    /// A physical dimension (length, mass, area...). Units of one type convert into each other.
    /// </summary>
    public class UnitType
    {
        public UnitType(string domainId, string description)
        {
            DomainID = domainId;
            Description = description;
        }

        /// <summary>
        /// The name of the type, such as "utMass".
        /// </summary>
        public string DomainID { get; private set; }

        public string Description { get; private set; }
    }
}
