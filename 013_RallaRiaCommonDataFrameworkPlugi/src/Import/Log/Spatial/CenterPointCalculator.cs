/*
 * Finds the great-circle midpoint of two coordinates given in degrees by converting to radians,
 * combining the points on a unit sphere and converting back.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial
{
   /// <summary>
   /// Calculates the midpoint between two coordinates
   /// </summary>
   public class CenterPointCalculator : ICenterPointCalculator
   {
      public Point Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude)
      {
         double lat1 = SpatialConverter.ConverToRadians(leftLatitude);
         double lon1 = SpatialConverter.ConverToRadians(leftLongitude);
         double lat2 = SpatialConverter.ConverToRadians(rightLatitude);
         double lon2 = SpatialConverter.ConverToRadians(rightLongitude);
         double Bx = Math.Cos(lat2) * Math.Cos(lon2 - lon1);
         double By = Math.Cos(lat2) * Math.Sin(lon2 - lon1);
         double lat3 = Math.Sqrt(Math.Pow(Math.Cos(lat1) + Bx, 2) + Math.Pow(By, 2));
         double lon3 = Math.Atan2(Math.Sin(lat1) + Math.Sin(lat2), lat3);
         // Whatever the names say, lat ends up as the midpoint longitude (start longitude plus the
         // offset) and lon3 as the midpoint latitude, so Point gets the longitude first; for (0,
         // 0) and (0, 90) that is 45 and then 0.
         double lat = lon1 + Math.Atan2(By, Math.Cos(lat1) + Bx);
         double lon = SpatialConverter.ConverToDegrees(lon3);

         return new Point(SpatialConverter.ConverToDegrees(lat), lon);
      }
   }
}
