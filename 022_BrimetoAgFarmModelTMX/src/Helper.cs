/*
 * Holds the low-level pieces the TMX code shares: AES-plus-gzip stream wrapping, key derivation
 * from a UUID, hex conversion, a binary geometry encoding and unit mapping. Geometry travels as
 * base64 of a binary blob: a type byte, then counts and points. Each point is stored as three
 * Cartesian XYZ doubles made by ToXYZ and turned back into longitude, latitude and altitude by
 * ConvertToLLA. ToBase64String and ParseGeometry are the public inverse pair, and the private
 * Write and Read steps must keep matching field order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brimeto.Ag.FarmModel.Spatial;
using System.IO;
using System.Security.Cryptography;
using System.IO.Compression;

namespace Brimeto.Ag.FarmModel.TMX
{
    internal static class Helper
    {
        /// <summary>
        /// Reads pass through AES decryption and then gzip decompression, the reverse of Encrypt.
        /// The caller must dispose the returned stream, and disposing it also disposes entryStream.
        /// </summary>
        public static System.IO.Stream Decrypt(System.IO.Stream entryStream, byte[] key, byte[] iv)
        {
            using (Aes aesAlg = Aes.Create())
            {
                var decryptor = aesAlg.CreateDecryptor(key, iv);
                return new GZipStream(new CryptoStream(entryStream, decryptor, CryptoStreamMode.Read), CompressionMode.Decompress);
            }
        }

        /// <summary>
        /// Writes are compressed first and then encrypted, so the entry holds ciphertext of gzip
        /// data. Nothing is complete until the returned stream is closed.
        /// </summary>
        public static System.IO.Stream Encrypt(System.IO.Stream entryStream, byte[] key, byte[] iv)
        {
            using (Aes aesAlg = Aes.Create())
            {
                var encryptor = aesAlg.CreateEncryptor(key, iv);
                return new GZipStream(new CryptoStream(entryStream, encryptor, CryptoStreamMode.Write), CompressionMode.Compress);
            }
        }

        public static readonly DateTime BadDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);


        /// <summary>
        /// Turns the UUID's 32 hex digits ("N" format has no dashes) into 16 bytes. Each byte is
        /// then XORed with the matching byte of a fixed 16-byte mask, so the same UUID always
        /// yields the same key.
        /// </summary>
        public static byte[] GetKey(Guid uuid)
        {
            var bytes = uuid.ToString("N").HexStringToBytes();
            var mask = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] ^= mask[i];
            return bytes;
        }

        /// <summary>
        /// Converts each pair of hex digits to one byte, so "0aff" gives {0x0a, 0xff}. An
        /// odd-length string makes the last Substring throw.
        /// </summary>
        public static byte[] HexStringToBytes(this string s)
        {
            var bytes = new byte[s.Length / 2];
            for (int i = 0; i < s.Length; i += 2)
                bytes[i / 2] = byte.Parse(s.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
            return bytes;
        }


        /// <summary>
        /// The inverse of HexStringToBytes, writing two lowercase digits per byte, so {0x0a, 0xff}
        /// gives "0aff".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }


        /// <summary>
        /// The inverse of ToXYZ: turns Cartesian XYZ into longitude and latitude in degrees, plus
        /// altitude. It repeats the latitude estimate until a pass changes it by no more than 1e-10
        /// radians. The constants a and e must equal those in ToXYZ, or round trips drift.
        /// </summary>
        public static void ConvertToLLA(double x, double y, double z, out double lon, out double lat, out double alt)
        {
            const double a = 6378137.0;
            const double e = 0.00669437998863;

            lat = 0;
            double p = System.Math.Sqrt(x * x + y * y);
            // p0 carries n·sin(lat) from the previous pass. Seeding it with z gives the first
            // estimate, atan2(z + e·z, p).
            double p0 = z;

            double t = lat;
            double n = 0;
            do
            {
                t = lat;

                lat = System.Math.Atan2(z + e * p0, p);
                double sinLat = System.Math.Sin(lat);
                n = a / System.Math.Sqrt(1 - e * sinLat * sinLat);
                p0 = n * sinLat;
            } while (System.Math.Abs(t - lat) > 0.0000000001);

            // Example: ToXYZ turns lon 0, lat 0, alt 0 into (6378137, 0, 0). Here the loop stops
            // after one pass with lat 0, so lon is 0 and alt is p/cos(0) − n = 6378137 − 6378137 =
            // 0.
            lon = System.Math.Atan2(y, x);
            alt = p / System.Math.Cos(lat) - n;
            lon = lon * 180 / System.Math.PI;
            lat = lat * 180 / System.Math.PI;
        }


        /// <summary>
        /// Reads a type byte (0 point, 1 line, 2 polygon, 3 multipolygon) and then that shape's
        /// payload. Null or empty input gives null, and an unknown type byte throws.
        /// </summary>
        public static IGeometry ParseGeometry(string geometryStr)
        {
            if (string.IsNullOrEmpty(geometryStr))
                return null;

            var stream = new MemoryStream(Convert.FromBase64String(geometryStr));
            using (System.IO.BinaryReader reader = new BinaryReader(stream))
            {
                byte type = reader.ReadByte();
                switch (type)
                {
                    case 0: return ReadPoint(reader);
                    case 1: return ReadLine(reader);
                    case 2: return ReadPolygon(reader);
                    case 3: return ReadMultiPolygon(reader);
                    default: throw new Exception("Unknown type");
                }
            }
        }


        /// <summary>
        /// Writes the type byte and payload that ParseGeometry expects. A null geometry, or one
        /// whose type is not listed, gives "", which ParseGeometry turns back into null.
        /// </summary>
        public static string ToBase64String(this IGeometry geometry)
        {
            if (geometry == null)
                return "";
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new System.IO.BinaryWriter(stream))
            {
                switch (geometry)
                {
                    case Point pt: writer.Write((byte)0); WritePoint(writer, pt); break;
                    case Line line: writer.Write((byte)1); WriteLine(writer, line); break;
                    case Polygon polygon: writer.Write((byte)2); WritePolygon(writer, polygon); break;
                    case MultiPolygon multiPoly: writer.Write((byte)3); WriteMultiPolygon(writer, multiPoly); break;
                }
                // Example: a two-point line is 1 type byte, a 4-byte count and 2×24 bytes of
                // doubles, which makes 53 bytes before base64.
                return System.Convert.ToBase64String(stream.ToArray());
            }
        }


        private static void WriteMultiPolygon(BinaryWriter writer, MultiPolygon multiPoly)
        {
            writer.Write((uint)multiPoly.Count);
            foreach (var polygon in multiPoly)
                WritePolygon(writer, polygon);
        }



        private static void WritePolygon(BinaryWriter writer, Polygon polygon)
        {
            // Only the polygon's first line is written, so later lines are not stored. An empty
            // polygon writes a zero count and reads back as a polygon holding one empty line.
            if (polygon.Count > 0)
                WriteLine(writer, polygon.First());
            else
                writer.Write((uint)0);
        }


        private static void WriteLine(BinaryWriter writer, Line line)
        {
            writer.Write((uint)line.Count);
            foreach (var pt in line)
                WritePoint(writer, pt);
        }


        private static void WritePoint(BinaryWriter writer, Point point)
        {
            double x, y, z;
            // A missing altitude is written as 0, so it reads back as a number near 0 rather than
            // null.
            ToXYZ(point.Longitude, point.Latitude, point.Altitude ?? 0, out x, out y, out z);
            writer.Write(x);
            writer.Write(y);
            writer.Write(z);
        }

        #region Deserialize

        private static Polygon ReadPolygon(BinaryReader reader)
        {
            Polygon polygon = new Polygon();
            polygon.Add(ReadLine(reader));
            return polygon;
        }

        private static MultiPolygon ReadMultiPolygon(BinaryReader reader)
        {
            uint lineCount = reader.ReadUInt32();
            List<Polygon> polys = new List<Polygon>();
            for (int i = 0; i < lineCount; i++)
            {
                var poly = ReadPolygon(reader);
                if (poly != null)
                    polys.Add(poly);
            }
            // ReadPolygon never returns null, so this branch runs only when the count is 0, and
            // such a multipolygon reads back as null.
            if (polys.Count <= 0)
                return null;
            return new MultiPolygon(polys);
        }

        private static Line ReadLine(BinaryReader reader)
        {
            uint pointCount = reader.ReadUInt32();
            Line line = new Line();
            for (int i = 0; i < pointCount; i++)
                line.Add(ReadPoint(reader));
            return line;
        }

        private static Point ReadPoint(BinaryReader reader)
        {
            var x = reader.ReadDouble();
            var y = reader.ReadDouble();
            var z = reader.ReadDouble();
            double lon;
            double lat;
            double alt;
            ConvertToLLA(x, y, z, out lon, out lat, out alt);
            return new Point { Longitude = lon, Latitude = lat, Altitude = alt };
        }

        #endregion

        #region Serialize

        /// <summary>
        /// The geodetic-to-Cartesian step that ConvertToLLA reverses, with rn as the radius of
        /// curvature at the given latitude.
        /// </summary>
        private static void ToXYZ(double lon, double lat, double alt,  out double x, out double y, out double z)
        {
            double a = 6378137.0;
            double e = 0.00669437998863;

            double latRad = lat * System.Math.PI / 180.0;
            double lonRad = lon * System.Math.PI / 180.0;

            double cosLat = System.Math.Cos(latRad);
            double sinLat = System.Math.Sin(latRad);
            double cosLon = System.Math.Cos(lonRad);
            double sinLon = System.Math.Sin(lonRad);

            double d = (1.0 - e * sinLat * sinLat);
            double rn = a / System.Math.Sqrt(d);

            double u = (rn + alt) * cosLat;
            x = u * cosLon;
            y = u * sinLon;
            z = ((1.0 - e) * rn + alt) * sinLat;
        }

        #endregion


        /// <summary>
        /// Each per-acre rate name and its per-hectare partner map to the same product unit, for
        /// example "LITERS_PER_HECTARE" gives Units.GALLONS. Unlisted or null strings give
        /// Units.UNKNOWN.
        /// </summary>
        public static Units GetProductUnits(string rateUnits)
        {
            switch(rateUnits)
            {
                case "KILOSEEDS_PER_ACRE":
                case "KILOSEEDS_PER_HECTARE":
                    return Units.KILOSEEDS;

                case "BUSHELS_PER_ACRE":
                case "BUSHELS_PER_HECTARE":
                    return Units.Bu;

                case "POUNDS_PER_ACRE":
                case "KILOGRAMS_PER_HECTARE":
                    return Units.Lb;

                case "GALLONS_PER_ACRE":
                case "LITERS_PER_HECTARE":
                    return Units.GALLONS;

                case "NITROGEN_POUNDS_PER_ACRE":
                case "NITROGEN_KILOGRAMS_PER_HECTARE":
                case "ANHYDROUS_POUNDS_PER_ACRE":
                case "ANHYDROUS_KILOGRAMS_PER_HECTARE":
                    return Units.NITROGEN_POUNDS;

                default:
                    return Units.UNKNOWN;
            }
        }


        /// <summary>
        /// Maps a product unit from GetProductUnits to a rate unit. Chaining the two turns
        /// "KILOGRAMS_PER_HECTARE" into Units.Lb and then into Units.lb_ac.
        /// </summary>
        public static Units GetProductRateUnits(Units productUnit)
        {
            switch (productUnit)
            {
                case Units.KILOSEEDS: return Units.SEED_KILOSEEDS_PER_ACRE;
                case Units.Bu: return Units.bu_ac;
                case Units.Lb: return Units.lb_ac;
                case Units.GALLONS: return Units.Gal_Acre;
                case Units.NITROGEN_POUNDS: return Units.ANHYD_LBS_AC;
                default: return Units.UNKNOWN;
            }
        }
    }
}
