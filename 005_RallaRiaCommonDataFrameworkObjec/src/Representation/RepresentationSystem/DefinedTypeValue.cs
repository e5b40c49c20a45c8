using Newtonsoft.Json;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// A value of a defined representation: the representation and the member chosen.
    /// </summary>
    public class DefinedTypeValue
    {
        public DefinedTypeValue(DefinedRepresentation representation, EnumerationMember enumerationMember)
        {
            Representation = representation;
            EnumerationMember = enumerationMember;
        }

        /// <summary>
        /// Looks both up by domain id; an unknown representation or member gives null there.
        /// </summary>
        [JsonConstructor]
        public DefinedTypeValue(string representation, string enumerationMember)
        {
            var definedRepresentation = RepresentationManager.Instance.Representations[representation] as DefinedRepresentation;
            Representation = definedRepresentation;
            EnumerationMember = definedRepresentation == null ? null : definedRepresentation.EnumerationMembers[enumerationMember];
        }

        public DefinedRepresentation Representation { get; private set; }

        public EnumerationMember EnumerationMember { get; private set; }
    }
}
