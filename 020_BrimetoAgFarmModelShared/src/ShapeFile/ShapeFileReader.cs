using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Shared.ShapeFile;
using Brimeto.Ag.FarmModel.Spatial;
using System.IO;

namespace Brimeto.Ag.FarmModel.Shared.ShapeFile
{
   /// <summary>
   /// Reads a .shp file record by record alongside its .dbf attribute file, so the two must stay in
   /// step: each Read advances both.
   /// </summary>
   public class ShapeFileReader:IDisposable
   {
      private readonly DBaseReader dbfReader;
      private readonly Stream shpStream;

      public ShapeFileReader(string shpPath)
      {
         try
         {
            // The stream is opened before the header check so that a bad file still gets disposed
            // through the catch below.
            shpStream = new FileStream(shpPath, FileMode.Open, FileAccess.Read);

            var dbfPath = Path.ChangeExtension(shpPath, ".dbf");
            this.dbfReader = new DBaseReader(dbfPath);

            // The 100-byte main header starts with a big-endian file code of 9994; the rest of the
            // header is skipped.
            if((ToBigInt32(ReadBytes(100), 0))!=9994)
            {
               throw new InvalidOperationException("Not a shape file");
            }
         }
         catch
         {
            // Releases whichever of the two files was already opened before rethrowing, since the
            // caller never gets an instance to dispose.
            this.Dispose();
            throw;
         }


      }
     /// <summary>
     /// Reads next record (and the associated DBF record), skipping records with a null shape
     /// </summary>
     /// <returns>The geometry of the shapefile record, or null at the end of the file</returns>
      public IGeometry Read()
      {
         // The 8-byte record header is skipped; null here means the stream ended cleanly at a
         // record boundary.
         if (ReadBytes(8) == null)
         {
            return null;
         }
         // The DBF row is advanced before the geometry is parsed, so even a null or unknown shape
         // consumes its attribute row.
         if (!dbfReader.Read())
         {
            throw new InvalidOperationException("DBF ended too soon?");
         }
         // Shape type and coordinates are little-endian, unlike the big-endian file code in the
         // header.
         ShapeType shapeType = (ShapeType)this.ReadInt32();
         switch(shapeType)
         {
            case ShapeType.Null:
            {
               // A null shape has no body; it is skipped with its row, so that null still means
               // the end of the file.
               return this.Read();
            }
            case ShapeType.Point:
            {
               return this.ReadPoint(CoordinateType.XY);
            }
            case ShapeType.PolyLine:
            {
               return this.ReadPolyline(CoordinateType.XY);
            }
            case ShapeType.Polygon:
            {
               return this.ReadPolygon(CoordinateType.XY);
            }
            case ShapeType.MultiPoint:
            {
               return this.ReadMultiPoint(CoordinateType.XY);
            }
            case ShapeType.PointM:
            {
               return this.ReadPoint(CoordinateType.XYM);
            }
            case ShapeType.PolyLineM:
            {
               return this.ReadPolyline(CoordinateType.XYM);
            }
            case ShapeType.PolygonM:
            {
               return this.ReadPolygon(CoordinateType.XYM);
            }
            case ShapeType.MultiPointM:
            {
               return this.ReadMultiPoint(CoordinateType.XYM);
            }
            case ShapeType.PointZ:
            {
               return this.ReadPoint(CoordinateType.XYZM);
            }
            case ShapeType.PolyLineZ:
            {
               return this.ReadPolyline(CoordinateType.XYZM);
            }
            case ShapeType.PolygonZ:
            {
               return this.ReadPolygon(CoordinateType.XYZM);
            }
            case ShapeType.MultiPointZ:
            {
               return this.ReadMultiPoint(CoordinateType.XYZM);
            }
            // Unknown shape types return null without reading the record body, so later reads
            // would start mid-record.
            default:
            {
               return null;
            }
         }
      }

      private Spatial.MultiLine ReadPolyline(CoordinateType type)
      {
         Spatial.MultiLine polyLine = new Spatial.MultiLine();
         polyLine.AddRange(this.ReadMultiLines(type));
         return polyLine;
      }

      private Spatial.MultiPolygon ReadPolygon(CoordinateType type)
      {
         //The individual ring might be inner or outer ring. If it is inner ring, it belongs to the one of the outer rings.
         MultiPolygon polygon = new MultiPolygon();
         // Rings come back in file order; orientation alone decides which are holes.
         List<Line> lines = this.ReadMultiLines(type);

         //Separate the rings into inner and outer rings
         var outerRings = new List<Line>();
         var innerRings = new List<Line>();
         foreach (Line ring in lines)
         {
            if (IsOuterRing(ring))
            {
               outerRings.Add(ring);
            }
            else
            {
               innerRings.Add(ring);
            }
         }

         //For polygons with outer and inner rings, find the inner rings belonging to the outer ring
         //and add it to polygon. An inner ring cannot fall inside 2 or more outer rings.
         if ((outerRings.Count > 0) && (innerRings.Count >= 0))
         {
            foreach (Line outerRing in outerRings)
            {
               Spatial.Polygon ply = new Spatial.Polygon();
               ply.Add(outerRing);

               // Containment is judged by bounding boxes only, so a hole can be assigned to the
               // first outer ring whose box encloses it.
               var containedInners = innerRings.Where(innerRing=>IsInnerRingInsideOuterRing(innerRing,outerRing)).ToList();
               foreach (Line contInner in containedInners)
               {
                  ply.Add(contInner);
                  // Removing the hole once it is assigned keeps it from being attached to a second
                  // outer ring.
                  innerRings.Remove(contInner);
               }

               polygon.Add(ply);
            }
         }
         else  //Without outer rings, the first ring forms the polygon
         {
            // Reached only when every ring is counter-clockwise; the first such ring becomes a
            // lone polygon and the rest are dropped.
            polygon.Add(new Spatial.Polygon { innerRings[0] });
         }

         return polygon;
      }

      private bool IsInnerRingInsideOuterRing(Line innerRing, Line outerRing)
      {
         double outerMinLong = outerRing.Min(p => p.Longitude);
         double outerMaxLong = outerRing.Max(p => p.Longitude);
         double outerMinLat = outerRing.Min(p => p.Latitude);
         double outerMaxLat = outerRing.Max(p => p.Latitude);


         double innerMinLong = innerRing.Min(p => p.Longitude);
         double innerMaxLong = innerRing.Max(p => p.Longitude);
         double innerMinLat = innerRing.Min(p => p.Latitude);
         double innerMaxLat = innerRing.Max(p => p.Latitude);

         return ((outerMinLong<=innerMinLong) && (outerMaxLong>=innerMaxLong) &&
            (outerMinLat <= innerMinLat) && (outerMaxLat >= innerMaxLat));
      }

      /// <summary>
      /// Sums (x1 - x0)(y1 + y0) over the edges, which is twice the negated signed area. For the
      /// square (0,0),(0,1),(1,1),(1,0) the sum is 2, which is positive and so clockwise.
      /// </summary>
      private bool IsOuterRing(Line ring)
      {
         double total = 0;
         // for points P[0] .. P[n]
         for (int i = 0; i < ring.Count; i++)
         {
            // get points the boundary line between them, where P[n] = P[0]
            var P0 = ring[i];
            // The modulo wraps the last point back to the first. Shapefile rings already repeat
            // the first point, so that closing edge adds zero.
            var P1 = ring[(i + 1) % ring.Count];

            // add signed area
            total += (P1.Longitude - P0.Longitude)*(P1.Latitude + P0.Latitude);
         }

         // if total > 0.0, the poly is clockwise
         return total > 0.0;
      }


      /// <summary>
      /// Reads the rings of a polyline or polygon record.
      /// In a shapefile a polygon is actually a MultiLine with the special property that the first and last points in a ring are identical.
      /// Each MultiLine (ring) may be an outer ring (clockwise) or an inner ring (counter-clockwise) and each polygon may have multiple inner and outer rings.
      /// </summary>
      /// <param name="type"></param>
      /// <returns></returns>
      private List<Line> ReadMultiLines(CoordinateType type)
      {
         // Skips the record bounding box (xmin, ymin, xmax, ymax).
         this.ReadDouble();
         this.ReadDouble();
         this.ReadDouble();
         this.ReadDouble();
         int numParts = this.ReadInt32();
         int numPoints = this.ReadInt32();
         long remaining = this.shpStream.Length - this.shpStream.Position;
         // Counts are checked against the bytes left before any arrays are allocated, so a corrupt
         // header cannot request a huge allocation. Each part index takes 4 bytes and each XY
         // point 16.
         if (numParts < 0 || numPoints < 0 || (long)numParts * 4 + (long)numPoints * 16 > remaining)
         {
            throw new InvalidOperationException("Invalid shape record");
         }
         int[] parts = new int[numParts];
         for (int i = 0; i < numParts; i++)
         {
            parts[i] = this.ReadInt32();
            // Part start indices must fall within 0..numPoints. Descending indices would still
            // give a negative part length, so that part just gets no points.
            if (parts[i] < 0 || parts[i] > numPoints)
            {
               throw new InvalidOperationException("Invalid shape record");
            }
         }
         var xyCoords = new double[numPoints * 2];
         for (int i = 0; i < xyCoords.Length; i++)
         {
            xyCoords[i] = this.ReadDouble();
         }
         double[] zCoords = null;
         if (type == CoordinateType.XYZM)
         {
            // Skips the Z range (min, max) that precedes the Z values.
            this.ReadDouble();
            this.ReadDouble();
            zCoords = new double[numPoints];
            for (int i = 0; i < zCoords.Length; i++)
            {
               zCoords[i] = this.ReadDouble();
            }
         }
         double[] mCoords = null;
         if (type == CoordinateType.XYM || type == CoordinateType.XYZM)
         {
            // The M range and M values are read only to advance the stream; measures are never
            // stored on the points.
            this.ReadDouble();
            this.ReadDouble();
            mCoords = new double[numPoints];
            for (int i = 0; i < mCoords.Length; i++)
            {
               mCoords[i] = this.ReadDouble();
            }
         }
         var polyLine = new List<Line>();
         for (int partNum = 0; partNum < numParts; partNum++)
         {
            // The last part runs to numPoints. For example, with parts {0, 5} and 9 points, the
            // parts hold 5 and 4 points.
            int numPointsInPart = ((partNum + 1 < numParts) ? parts[partNum + 1] : numPoints)-parts[partNum];
            var multiLine = new Line();
            for (int pt = 0; pt < numPointsInPart; pt++)
            {
               int globalPointIndex = parts[partNum] + pt;
               Point point = new Point();
               point.Longitude = xyCoords[2 * globalPointIndex];
               point.Latitude = xyCoords[2 * globalPointIndex + 1];
               if (zCoords != null)
               {
                  point.Altitude = zCoords[globalPointIndex];
               }
               multiLine.Add(point);
            }
            polyLine.Add(multiLine);
         }

         return polyLine;
      }

      private Spatial.Point ReadPoint(CoordinateType type)
      {
         Spatial.Point point = new Spatial.Point();
         point.Longitude = this.ReadDouble();
         point.Latitude = this.ReadDouble();
         // Relies on the enum order XY < XYM < XYZM. Z is read before M, matching the field order
         // of PointZ.
         if (type >= CoordinateType.XYZM)
         {
            point.Altitude = this.ReadDouble();
         }
         if (type >= CoordinateType.XYM)
         {
            this.ReadDouble();
         }
         return point;
      }

      private Spatial.MultiPoint ReadMultiPoint(CoordinateType type)
      {
         Spatial.MultiPoint multiPoint = new Spatial.MultiPoint();
         // Skips the 32-byte box, reads the point count and then the points, followed by the
         // optional Z and M ranges and values.
         this.ReadBytes(32);
         int numPoints = this.ReadInt32();
         var points = new Spatial.Point[numPoints];
         for (int i = 0; i < numPoints; i++)
         {
            points[i] = new Spatial.Point();
            points[i].Longitude = this.ReadDouble();
            points[i].Latitude = this.ReadDouble();
         }
         if (type == CoordinateType.XYZM)
         {
            this.ReadDouble();
            this.ReadDouble();
            for (int i = 0; i < numPoints; i++)
            {
               points[i].Altitude = this.ReadDouble();
            }
         }
         if (type == CoordinateType.XYM || type == CoordinateType.XYZM)
         {
            this.ReadDouble();
            this.ReadDouble();
            for (int i = 0; i < numPoints; i++)
            {
               this.ReadDouble();
            }
         }
         foreach (Spatial.Point point in points)
         {
            multiPoint.Add(point);
         }
         return multiPoint;
      }

      private byte[] ReadBytes(int count)
      {
         var buffer = new byte[count];
         int num = this.shpStream.Read(buffer, 0, buffer.Length);
         // Zero bytes read means end of file, but a short read of any other length is treated as
         // truncation.
         if (num == 0)
         {
            return null;
         }
         if (num != buffer.Length)
         {
            throw new System.IO.EndOfStreamException();
         }
         return buffer;
      }

      private int ReadInt32()
      {
         // BitConverter uses machine byte order, which is little-endian on the .NET Framework
         // platforms this targets.
         return BitConverter.ToInt32(this.ReadBytes(4), 0);
      }

      private double ReadDouble()
      {
         return BitConverter.Int64BitsToDouble(BitConverter.ToInt64(this.ReadBytes(8), 0));
      }


      public Dictionary<string, object> GetValues()
      {
         return dbfReader.GetValues();
      }

      private static int ToBigInt32(byte[] header, int index)
      {
         // Combines the four bytes most significant first; for example, 00 00 27 12 gives 9994.
         return ((((header[index] << 24) | (header[index + 1] << 16)) | (header[index + 2] << 8)) | header[index + 3]);
      }

      private enum CoordinateType
      {
         XY = 0,
         XYM = 1,
         XYZM = 2
      }

      public void Dispose()
      {
         this.shpStream?.Dispose();
         if (dbfReader != null)
         {
            this.dbfReader.Close();
         }
      }
   }
}
