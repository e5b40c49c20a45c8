// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// A unit of measure as the data model carries it: its code, dimension and scale.
    /// </summary>
    public class UnitOfMeasure
    {
        public string Code { get; set; }

        public UnitOfMeasureDimensionEnum Dimension { get; set; }

        public double Scale { get; set; }
    }
}
