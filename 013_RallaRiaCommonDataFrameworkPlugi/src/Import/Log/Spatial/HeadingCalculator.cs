/*
 * Derives a heading from a left and right point by taking the initial great-circle bearing from
 * left to right and turning it 90 degrees counter-clockwise, giving degrees from 0 up to 360.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial
{
   public class HeadingCalculator : IHeadingCalculator
   {
      public VariableNumber Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude)
      {
         double lat1 = SpatialConverter.ConverToRadians(leftLatitude);
         double lon1 = SpatialConverter.ConverToRadians(leftLongitude);
         double lat2 = SpatialConverter.ConverToRadians(rightLatitude);
         double lon2 = SpatialConverter.ConverToRadians(rightLongitude);

         double radians = Math.Atan2(Math.Sin(lon2 - lon1) * Math.Cos(lat2), Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(lon2 - lon1));
         // Adding 360 keeps C#'s remainder non-negative: a bearing of 90 (right due east of left)
         // gives 0, and -90 gives (-90 + 270) % 360 = 180.
         double degrees = ((SpatialConverter.ConverToDegrees(radians) % 360) + 360 - 90) % 360;

         return VariableNumberConverter.Convert(degrees, RepresentationInstanceList.vrHeading, "arcdeg");
      }
   }
}
