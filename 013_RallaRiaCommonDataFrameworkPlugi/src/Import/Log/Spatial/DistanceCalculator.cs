/*
 * Computes the great-circle distance between two points with the haversine formula on a sphere of
 * radius 6371000 m, and wraps it as a distance-traveled VariableNumber in meters.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial
{
   public class DistanceCalculator : IDistanceCalculator
   {
      private const string MeterUom = "m";

      /// <summary>
      /// Calculates the distance between two points
      /// </summary>
      /// <param name="start">Start point</param>
      /// <param name="end">End point</param>
      /// <returns>The distance in meters</returns>
      public VariableNumber Calculate(Point start, Point end)
      {
         // A missing point is not an error: the result is a zero distance with the same
         // representation and unit.
         if (start == null || end == null)
         {
            return CreateDistanceTraveled(0.0);
         }

         double lat1 = SpatialConverter.ConverToRadians(start.Latitude);
         double lon1 = SpatialConverter.ConverToRadians(start.Longitude);
         double lat2 = SpatialConverter.ConverToRadians(end.Latitude);
         double lon2 = SpatialConverter.ConverToRadians(end.Longitude);
         // a is the haversine of the central angle and c is the angle itself; for (0, 0) to (0,
         // 1), c is about 0.017453 radians, which gives about 111195 m.
         double a = Math.Pow(Math.Sin((lat2 - lat1) / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin((lon2 - lon1) / 2), 2);
         double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
         const double d = 6371000; // Earth radius in meters

         return CreateDistanceTraveled(d * c);
      }

      private static VariableNumber CreateDistanceTraveled(double distance)
      {
         return new VariableNumber(RepresentationInstanceList.vrDistanceTraveled.DomainId, MeterUom, distance);
      }
   }
}
