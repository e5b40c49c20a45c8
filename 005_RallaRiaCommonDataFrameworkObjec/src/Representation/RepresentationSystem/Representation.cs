namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// What a logged or set-up value means: a measured quantity (VariableRepresentation) or a
    /// choice from a list (DefinedRepresentation).
    /// </summary>
    public abstract class Representation
    {
        /// <summary>
        /// The name that identifies the representation, such as "vrYieldWetMass".
        /// </summary>
        public string DomainId { get; set; }

        /// <summary>
        /// The number that identifies the representation in card data.
        /// </summary>
        public int DomainTag { get; set; }

        public string Description { get; set; }
    }
}
