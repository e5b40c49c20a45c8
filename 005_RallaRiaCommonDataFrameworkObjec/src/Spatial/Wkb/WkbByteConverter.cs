/*
 * Encodes and decodes the fixed-width WKB fields by turning the WKB byte-order flag into an Endian
 * value and passing every integer and double to one shared BinaryConverter. Readers take an index
 * into the whole geometry, so the caller works out the offsets: after the 1-byte flag, the type
 * sits at index 1 and a count at index 5.
 */
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// Reads and writes the fixed-width fields of WKB: the byte-order flag, 4-byte integers
    /// (counts and geometry types) and 8-byte doubles (coordinates).
    /// </summary>
    public static class WkbByteConverter
    {
        private static readonly IBinaryConverter ByteConverter = new BinaryConverter();

        public static byte GetBytes(WkbByteOrder byteOrder)
        {
            // The flag is the enum value as one byte: 0 for big-endian, 1 for little-endian.
            return (byte)byteOrder;
        }

        public static IEnumerable<byte> GetBytes(int value, WkbByteOrder byteOrder)
        {
            return ByteConverter.GetBytes(value, ToEndian(byteOrder));
        }

        public static IEnumerable<byte> GetBytes(double value, WkbByteOrder byteOrder)
        {
            return ByteConverter.GetBytes(value, ToEndian(byteOrder));
        }

        public static IEnumerable<byte> GetBytes(WkbGeometryType geometryType, WkbByteOrder byteOrder)
        {
            return GetBytes((int)geometryType, byteOrder);
        }

        public static int GetInt(byte[] wkb, int startIndex, WkbByteOrder byteOrder)
        {
            return ByteConverter.ReadInt(wkb, startIndex, ToEndian(byteOrder));
        }

        public static int GetInt(IEnumerable<byte> wkb, int startIndex, WkbByteOrder byteOrder)
        {
            // A byte array is used as given; any other sequence is copied to an array first, so
            // startIndex counts from the start of the sequence.
            return GetInt(wkb as byte[] ?? wkb.ToArray(), startIndex, byteOrder);
        }

        public static double GetDouble(byte[] wkb, int startIndex, WkbByteOrder byteOrder)
        {
            return ByteConverter.ReadDouble(wkb, startIndex, ToEndian(byteOrder));
        }

        public static WkbGeometryType GetGeometryType(byte[] wkb, int startIndex, WkbByteOrder byteOrder)
        {
            return (WkbGeometryType)GetInt(wkb, startIndex, byteOrder);
        }

        private static Endian ToEndian(WkbByteOrder byteOrder)
        {
            // Any flag other than BigEndian, including an undefined value cast from a bad byte, is
            // read as little-endian.
            return byteOrder == WkbByteOrder.BigEndian ? Endian.Big : Endian.Little;
        }
    }
}
