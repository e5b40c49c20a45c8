// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries
{
    /// <summary>
    /// What an interior boundary shape stands for.
    /// </summary>
    public class InteriorBoundaryAttribute
    {
        public string Description { get; set; }

        public bool IsPassable { get; set; }

        public int ShapeIdRef { get; set; }
    }
}
