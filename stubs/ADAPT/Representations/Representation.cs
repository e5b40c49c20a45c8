// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    /// <summary>
    /// What a value stands for, named by a code.
    /// </summary>
    public abstract class Representation
    {
        public string Code { get; set; }

        public RepresentationCodeSourceEnum CodeSource { get; set; }

        public string Description { get; set; }
    }
}
