/*
 * Turns the four start coordinates of a lat/lon pair stream, stored as integer arc degrees scaled
 * by 1e9, into plain decimal degrees for the left and right points.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions
{
   public static class LatLonPairStreamExtensions
   {
      public static double GetActualStartLeftLatitude(this LatLonPairStream stream)
      {
         // Each getter multiplies by 1e-9, so a stored 45500000000 becomes 45.5 degrees, and an
         // unset field gives 0.0 through GetValueOrDefault.
         return stream.start_latitude_left_arcdeg_scale1E9.GetValueOrDefault() * 1.0E-9;
      }

      public static double GetActualStartLeftLongitude(this LatLonPairStream stream)
      {
         return stream.start_longitude_left_arcdeg_scale1E9.GetValueOrDefault() * 1.0E-9;
      }

      public static double GetActualStartRightLatitude(this LatLonPairStream stream)
      {
         return stream.start_latitude_right_arcdeg_scale1E9.GetValueOrDefault() * 1.0E-9;
      }

      public static double GetActualStartRightLongitude(this LatLonPairStream stream)
      {
         return stream.start_longitude_right_arcdeg_scale1E9.GetValueOrDefault() * 1.0E-9;
      }
   }
}
