/*
 * Declares conversion between primitive values and byte arrays. Numeric reads take a start offset
 * and an Endian that gives the byte order of the stored bytes. Strings use a byte count or a fixed
 * field width instead of a byte order. Each GetBytes overload has a matching Read method.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    /// <summary>
    /// Reads and writes fixed-width binary fields in a chosen byte order.
    /// </summary>
    public interface IBinaryConverter
    {
        int ReadInt(byte[] bytes, int startIndex, Endian endian);

        double ReadDouble(byte[] bytes, int startIndex, Endian endian);

        string ReadString(byte[] bytes, int startIndex, int numberOfBytes);

        long ReadLong(byte[] bytes, int startIndex, Endian endian);

        short ReadShort(byte[] bytes, int startIndex, Endian endian);

        /// <summary>
        /// Has no GetBytes counterpart, unlike the other reads.
        /// </summary>
        bool ReadBoolean(byte[] bytes, int startIndex);

        byte[] GetBytes(int value, Endian endian);

        byte[] GetBytes(short value, Endian endian);

        byte[] GetBytes(double value, Endian endian);

        byte[] GetBytes(long value, Endian endian);

        byte[] GetBytes(string value, int fieldWidthInBytes);
    }
}
