// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A prescription in a grid of cells.
    /// </summary>
    public class RasterGridPrescription : SpatialPrescription
    {
        public NumericRepresentationValue CellHeight { get; set; }

        public NumericRepresentationValue CellWidth { get; set; }

        public int ColumnCount { get; set; }

        public Point Origin { get; set; }

        public List<RxRates> Rates { get; set; } = new List<RxRates>();

        public int RowCount { get; set; }
    }
}
