/*
 * Converts between byte arrays and integers, doubles, ASCII strings and one-character booleans at
 * given offsets and byte orders. Numeric reads copy the needed bytes out, reverse them when the
 * requested order differs from the machine order reported by the injected endian source, and pass
 * them to BitConverter; numeric writes apply the same reversal to BitConverter output. Strings are
 * written left-padded with zero bytes to a fixed width and read back with zero bytes trimmed.
 */
using System;
using System.Linq;
using System.Text;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    public class BinaryConverter : IBinaryConverter
    {
        /// <summary>
        /// Machine byte order that every conversion compares against; the parameterless constructor
        /// uses the real platform order.
        /// </summary>
        private readonly IEndian _endian;

        public BinaryConverter()
            : this(new EndianType())
        {
        }

        public BinaryConverter(IEndian endian)
        {
            _endian = endian;
        }

        public Int32 ReadInt(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToInt32(ReadBytes(bytes, startIndex, 4, endian), 0);
        }

        public double ReadDouble(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToDouble(ReadBytes(bytes, startIndex, 8, endian), 0);
        }

        public string ReadString(byte[] bytes, int startIndex, int numberOfBytes)
        {
            // Trim strips zero bytes from both ends, so a field written by GetBytes(string, int)
            // with leading zero padding reads back as the bare text.
            return Encoding.ASCII.GetString(bytes, startIndex, numberOfBytes).Trim('\0');
        }

        public Int64 ReadLong(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToInt64(ReadBytes(bytes, startIndex, 8, endian), 0);
        }

        public Int16 ReadShort(byte[] bytes, int startIndex, Endian endian)
        {
            return BitConverter.ToInt16(ReadBytes(bytes, startIndex, 2, endian), 0);
        }

        public bool ReadBoolean(byte[] bytes, int startIndex)
        {
            // A zero byte trims to an empty string, so only 'T' or 't' reads as true.
            var value = ReadString(bytes, startIndex, 1);
            return value == "T" || value == "t";
        }

        public byte[] GetBytes(int value, Endian endian)
        {
            var bytes = BitConverter.GetBytes(value);
            bytes = EnsureBytesMatchEndian(endian, bytes);
            return bytes;
        }

        public byte[] GetBytes(Int16 value, Endian endian)
        {
            var bytes = BitConverter.GetBytes(value);
            bytes = EnsureBytesMatchEndian(endian, bytes);
            return bytes;
        }

        public byte[] GetBytes(double value, Endian endian)
        {
            var bytes = BitConverter.GetBytes(value);
            return EnsureBytesMatchEndian(endian, bytes);
        }

        public byte[] GetBytes(Int64 value, Endian endian)
        {
            var bytes = BitConverter.GetBytes(value);
            return EnsureBytesMatchEndian(endian, bytes);
        }

        public byte[] GetBytes(string value, int fieldWidthInBytes)
        {
            // Null or empty text gives an all-zero field of the requested width.
            if (String.IsNullOrEmpty(value))
                return new byte[fieldWidthInBytes];

            if (value.Length > fieldWidthInBytes)
                value = value.Substring(0, fieldWidthInBytes);

            var bytes = Encoding.ASCII.GetBytes(value);

            // Padding goes in front: "ab" in a width of 4 becomes 0, 0, 'a', 'b'.
            if (bytes.Length < fieldWidthInBytes)
                bytes = Enumerable.Repeat((byte)0, fieldWidthInBytes - bytes.Length)
                                  .Concat(bytes)
                                  .ToArray();
            return bytes;
        }

        private byte[] EnsureBytesMatchEndian(Endian endian, byte[] bytes)
        {
            if (endian != _endian.GetNativeEndian())
            {
                bytes = bytes.Reverse().ToArray();
            }
            return bytes;
        }

        private byte[] ReadBytes(byte[] bytes, int startIndex, int numberOfBytes, Endian endian)
        {
            var byteCopy = new byte[numberOfBytes];
            // Extracts just the field so BitConverter can read it from index 0 after any reversal.
            Buffer.BlockCopy(bytes, startIndex, byteCopy, 0, numberOfBytes);

            return EnsureBytesMatchEndian(endian, byteCopy);
        }
    }
}
