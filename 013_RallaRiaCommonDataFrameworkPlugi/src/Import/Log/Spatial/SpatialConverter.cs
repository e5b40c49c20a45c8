/*
 * Converts angles between degrees and radians by scaling with π/180 or its inverse, for the
 * spatial calculators.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial
{
   public static class SpatialConverter
   {
      public static double ConverToRadians(double degrees)
      {
         return degrees * (Math.PI / 180.0);
      }

      public static double ConverToDegrees(double radians)
      {
         return radians * (180.0 / Math.PI);
      }
   }
}
