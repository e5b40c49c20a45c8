/*
 * Keyed landmark with a LandmarkType and any IGeometry for its shape.
 */
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel
{
    public class Landmark : BaseObject
    {
        public Landmark(string key) : base(key) { }

        public LandmarkType Type { get; set; }

        public IGeometry Geometry { get; set; }
    }
}
