/*
 * Feature type and geometry for one map shape, serialized with Json.NET through the shared
 * coordinate converter. The same settings are used to read stored path JSON back, so both
 * directions agree.
 */
using System;
using Newtonsoft.Json;

namespace CalraTro
{
    public class MitevexFeatureData
    {
        #region Properties

        public string Type { get; set; }
        public MitevexFeatureGeometry Geometry { get; set; }

        #endregion

        #region Public Methods

        public static JsonSerializerSettings GetJsonSettings()
        {
            return new JsonSerializerSettings { Converters = { new MitevexFeatureGeometryCoordinateConverter() } };
        }

        public Boolean IsPolyline()
        {
            return Geometry != null && Geometry.Type == "LineString";
        }

        public Boolean IsPolygon()
        {
            return Geometry != null && Geometry.Type == "Polygon";
        }

        public String ToJson()
        {
            return JsonConvert.SerializeObject(this, GetJsonSettings());
        }

        public Boolean IsSimilar(MitevexFeatureData compare)
        {
            if (Type != compare.Type)
            {
                return false;
            }

            // Both sides need a non-null Geometry. Only type and geometry are compared, so style
            // properties on derived data never affect the result.
            return Geometry.IsSimilar(compare.Geometry);
        }

        #endregion
    }
}
