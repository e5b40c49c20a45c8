using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace CalraTro
{
    /// <summary>
    /// Custom converter to read lat/lon as two basic properties instead.
    /// </summary>
    public class MitevexFeatureGeometryCoordinateConverter : JsonConverter
    {

        /// <summary>
        /// Indicates this converter is for our own coordinate objects...
        /// </summary>
        /// <param name="objectType"></param>
        /// <returns></returns>
        public override bool CanConvert(Type objectType)
        {
            // Exact type match only, so subclasses are not handled here.
            return (objectType == typeof(MitevexFeatureGeometryCoordinate));
        }

        /// <summary>
        /// True deserializes a list of two elements as lon/lat
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Created before reading so that an array of any other length still yields an object
            // holding its constructor's default coordinates.
            var result = (MitevexFeatureGeometryCoordinate)Activator.CreateInstance(objectType);

            // Loading consumes the whole array, leaving the reader past its closing bracket.
            var o = JArray.Load(reader);

            // in case we don't find what we need...
            if (o.Count == 2)
            {
                // Index 0 is longitude and index 1 latitude, matching the order WriteJson emits.
                result.Longitude = (double)o[0];
                result.Latitude = (double)o[1];
            }

            return result;
        }

        /// <summary>
        /// Dumps a two element array of lon/lat at the same location.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {

            var o = value as MitevexFeatureGeometryCoordinate;

            var arr = new JArray();
            arr.Add(o.Longitude);
            arr.Add(o.Latitude);

            arr.WriteTo(writer);
        }
    }
}
