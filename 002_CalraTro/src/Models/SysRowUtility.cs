/*
 * Converts eight-byte row versions to and from long values, treating the bytes as big-endian
 * whatever the host's byte order, so that versions can be compared numerically. MaxRowVersion
 * builds on these conversions.
 */
using System;

namespace CalraTro.Models
{
    public static class SysRowUtility
    {
        /// <summary>
        /// Reverses a copy on little-endian hosts, so the caller's array is left untouched. For
        /// example, the bytes 00 00 00 00 00 00 01 00 give 256. At least eight bytes are required.
        /// </summary>
        public static long ToInt64(this byte[] rowVersion)
        {
            if (BitConverter.IsLittleEndian)
            {
                var reversed = new byte[rowVersion.Length];
                Array.Copy(rowVersion, reversed, rowVersion.Length);
                Array.Reverse(reversed);
                return BitConverter.ToInt64(reversed, 0);
            }

            return BitConverter.ToInt64(rowVersion, 0);
        }

        public static string ToString(byte[] rowVersion)
        {
            if (BitConverter.IsLittleEndian)
            {
                // On little-endian hosts the hex is written in the array's own order, for example
                // 0x0000000000000100 for the bytes above.
                return "0x" + BitConverter.ToString(rowVersion).Replace("-", "");
            }

            var reversed = new byte[rowVersion.Length];
            Array.Copy(rowVersion, reversed, rowVersion.Length);
            Array.Reverse(reversed);
            return "0x" + BitConverter.ToString(reversed).Replace("-", "");
        }

        /// <summary>
        /// This is the inverse of ToInt64, so 256 becomes 00 00 00 00 00 00 01 00.
        /// </summary>
        public static byte[] ToRowVersion(long rowVersion)
        {
            if (BitConverter.IsLittleEndian)
            {
                var bytes = BitConverter.GetBytes(rowVersion);
                Array.Reverse(bytes);
                return bytes;
            }

            return BitConverter.GetBytes(rowVersion);
        }

        public static byte[] MaxRowVersion(this byte[] rowVersion1, byte[] rowVersion2)
        {
            if (rowVersion1 == null)
            {
                return rowVersion2;
            }

            if (rowVersion2 == null)
            {
                return rowVersion1;
            }

            // Returns a new array rather than one of the inputs when both are present.
            return ToRowVersion(Math.Max(ToInt64(rowVersion1), ToInt64(rowVersion2)));
        }
    }
}
