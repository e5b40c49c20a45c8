namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// One member of a defined representation's list.
    /// </summary>
    public class EnumerationMember
    {
        public string DomainId { get; set; }

        public int DomainTag { get; set; }

        public string Description { get; set; }
    }
}
