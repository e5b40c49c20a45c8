// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A reference layer in a grid of cells.
    /// </summary>
    public class RasterReferenceLayer : ReferenceLayer
    {
        public NumericRepresentationValue CellHeight { get; set; }

        public NumericRepresentationValue CellWidth { get; set; }

        public int ColumnCount { get; set; }

        public Point Origin { get; set; }

        public int RowCount { get; set; }

        public List<RasterData<StringRepresentation, string>> StringRasterValues { get; set; } = new List<RasterData<StringRepresentation, string>>();
    }
}
