/*
 * Writes each prescription map as a polygon shapefile in a folder, one file per map. For each map
 * a file name is built from its client, farm, field, crop zone and layer names, with spaces and
 * path-invalid characters removed, then made unique with a numbered suffix. The polygon values are
 * converted in place from per-square-metre rates to per-hectare or per-acre rates. Each polygon is
 * then written with one numeric attribute column per channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Shared.ShapeFile;
using System.IO;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.Support;

namespace Brimeto.Ag.FarmModel.Shared.Prescriptions
{
   public static class RxUtilities
   {

      /// <summary>
      /// Each map is handled on its own. Client, farm and crop zone parts are left out of the name
      /// when null, but the field and layer names must be present. Example: client "Hill View",
      /// farm "North", field "F 1", no crop zone and layer "Seed" give "HillView_North_F1_Seed".
      /// </summary>
      public static void ExportPrescriptions(IEnumerable<RxMap> rxMaps, string rxFolder, bool useMetric)
      {
         if (!rxMaps.Any())
         {
            return;
         }

         foreach (var layer in rxMaps)
         {
            string fldName = layer.Field.Name;
            string farmName = layer.Field.Farm?.Name;
            string clientName = layer.Field.Farm?.Client?.Name;
            string czName = layer.CropZoneName;
            string lyrName = layer.Name;

            var sFileName = string.Empty;
            if (clientName != null)
            {
               clientName = clientName.Replace(" ", "");
               clientName = RemoveSpecialChars(clientName);
               sFileName += clientName.Left(14);
               sFileName += "_";
            }
            if (farmName != null)
            {
               farmName = farmName.Replace(" ", "");
               farmName = RemoveSpecialChars(farmName);
               sFileName += farmName.Left(14);
               sFileName += "_";
            }
            fldName = fldName.Replace(" ", "");
            fldName = RemoveSpecialChars(fldName);
            sFileName += fldName.Left(14);
            sFileName += "_";

            if (czName != null)
            {
               czName = czName.Replace(" ", "");
               czName = RemoveSpecialChars(czName);
               sFileName += czName.Left(14);
               sFileName += "_";
            }
            lyrName = lyrName.Replace(" ", "");
            lyrName = RemoveSpecialChars(lyrName);
            sFileName += lyrName.Left(35);

            if (System.IO.File.Exists(sFileName + ".shp"))
            {
               sFileName = sFileName.Left(sFileName.Length - 5);
            }

            string path = System.IO.Path.Combine(rxFolder, sFileName);
            path = MakeUniqueFileName(path + ".shp");

            // Conversion runs before the write and changes the values on the map itself, so the
            // same map passed in again would be converted a second time.
            ConvertValues(layer, useMetric);

            ExportSHP(layer, path);
         }
      }

      /// <summary>
      /// Each value takes its unit from the channel at the same index, so no polygon may hold more
      /// values than the map has channels, or units[i] throws. Only L_m2 counts as liquid; every
      /// other unit takes the mass path.
      /// </summary>
      private static void ConvertValues(RxMap layer, bool useMetric)
      {
         var units = new List<Units>();
         foreach (var chan in layer.Channels)
         {
            units.Add(chan.Units);
         }

         var polygons = layer.Polygons;
         foreach (var poly in polygons)
         {
            for (int i = 0; i < poly.Values.Count; i++)
            {
               var curValue = poly.Values[i];
               var curUnit = units[i];
               poly.Values[i] = ConvertValue(curValue, useMetric, (curUnit==Brimeto.Ag.FarmModel.Units.L_m2));
            }
         }
      }

      /// <summary>
      /// With useMetric, a per-square-metre rate becomes per hectare by multiplying by 10000.
      /// Otherwise litres become US gallons (0.264172) or kilograms become pounds (2.20462), then
      /// per square metre becomes per acre (4046.86); for example, 1 L/m² gives about 1069
      /// gal/acre.
      /// </summary>
      private static double ConvertValue(double val, bool useMetric, bool isLiquid)
      {
         if (useMetric)
            return val * 10000d;

         if (isLiquid)
            return val * 0.264172 * 4046.86;      //us gal2acre
         else
            return val * 2.20462 * 4046.86;       //lb2acre
      }

      private static void ExportSHP(RxMap layer, string fullPath)
      {
         List<DBaseColumn> attributes = new List<DBaseColumn>();
         foreach (var chan in layer.Channels)
         {
            // Columns follow channel order, which is also the order in which each polygon's values
            // are paired with them below.
            attributes.Add(new DBaseColumn(chan.Name, DBaseType.Numeric, 15, 3, 0));
         }

         using (var writer = new ShapeFileBuilder(fullPath, attributes, ShapeType.Polygon))
         {
            foreach (var poly in layer.Polygons)
            {
               Dictionary<string, object> values = new Dictionary<string, object>();
               int ii = 0;
               foreach (var val in poly.Values)
               {
                  // Values are matched to columns by position, and two channels with the same name
                  // make Dictionary.Add throw.
                  values.Add(attributes[ii].Name, val);
                  ii++;
               }
               writer.Write(poly.Geometry, values);
            }
         }
      }

      /// <summary>
      /// Loops until no file exists at the candidate path, keeping the directory and extension: for
      /// "x.shp" it tries "x(1).shp", then "x(2).shp", and so on.
      /// </summary>
      private static string MakeUniqueFileName(string p)
      {
         string result = p;
         string directory = Path.GetDirectoryName(result);
         string fileExtension = Path.GetExtension(result);
         string fileNameOnly = Path.GetFileNameWithoutExtension(result);
         string pathFileName = Path.Combine(directory, fileNameOnly);

         int count = 1;
         while (File.Exists(result))
         {
            result = pathFileName;
            result += "(";
            result += count++;
            result += ")";
            result += fileExtension;
         }

         return result;
      }

      /// <summary>
      /// Replaces the characters that Windows forbids in file names with underscores, so a name
      /// part cannot add a folder level or break the path.
      /// </summary>
      private static string RemoveSpecialChars(string sStr)
      {
         string s = sStr;
         s = s.Replace("\\", "_");
         s = s.Replace("/", "_");
         s = s.Replace(":", "_");
         s = s.Replace("*", "_");
         s = s.Replace("?", "_");
         s = s.Replace("\"", "_");
         s = s.Replace("<", "_");
         s = s.Replace(">", "_");
         s = s.Replace("|", "_");
         return s;
      }
   }
}
