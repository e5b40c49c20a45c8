namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// A choice from a fixed list of members, such as the GPS signal type.
    /// </summary>
    public class DefinedRepresentation : Representation
    {
        public DefinedRepresentation()
        {
            EnumerationMembers = new RepresentationCollection<EnumerationMember>(x => x.DomainId, x => x.DomainTag);
        }

        public RepresentationCollection<EnumerationMember> EnumerationMembers { get; private set; }
    }
}
