// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a polygon shape layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.Representation.UnitSystem;

namespace RallaRia.EIC.SpatialTools
{
    public class DefPolygonShapeLayer : DefShapeLayerBase
    {
        public DefPolygonShapeLayer()
        {
        }

        public DefPolygonShapeLayer(UnitOfMeasure xUnitOfMeasure, UnitOfMeasure yUnitOfMeasure)
        {
            XUnitOfMeasure = xUnitOfMeasure;
            YUnitOfMeasure = yUnitOfMeasure;
        }

        public UnitOfMeasure XUnitOfMeasure { get; set; }

        public UnitOfMeasure YUnitOfMeasure { get; set; }

        public GeographicProjection SourceProjection { get; set; }
    }
}
