using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;

namespace Brimeto.Ag.FarmModel.Shared.ShapeFile
{
    /// <summary>
    /// Writes to a DBF file
    /// </summary>
    public class DBFBuilder : IDisposable
    {
        private BinaryWriter _dbffile;

        private List<DBaseColumn> _columns;

        private int _recCount = 0;

        /// <summary>
        /// Starts at 1 for the deletion-flag byte at the front of each record.
        /// </summary>
        private short _recLen = 0;

        /// <summary>
        /// Creates a DBFBuilder that will write to a file
        /// </summary>
        /// <param name="dbffile">dbffile to write</param>
        /// <param name="columns">columns definition</param>
        public DBFBuilder(string dbffile, List<DBaseColumn> columns)
        {
            _columns = columns;

            _dbffile = new BinaryWriter(
                new FileStream(dbffile, FileMode.Create),
                Encoding.UTF8);

            // Write header
            _dbffile.Write((byte)0x03); // Version
            DateTime now = DateTime.Now;
            // The header stores the year as an offset from 1900 in a single byte.
            _dbffile.Write((byte)(now.Year - 1900));  // Year
            _dbffile.Write((byte)(now.Month));     // Month
            _dbffile.Write((byte)now.Day);       // Day
            // Written as zero for now, then overwritten at byte 4 after every record.
            _dbffile.Write((int)0); // Number of records
            _recLen = 1;
            foreach (DBaseColumn c in columns)
            {
                switch (c.Type)
                {
                    case DBaseType.Numeric:
                        _recLen += c.Length;
                        break;
                    case DBaseType.Logical:
                        _recLen += 1;
                        break;
                    case DBaseType.Character:
                        _recLen += c.Length;
                        break;
                    case DBaseType.Date:
                        _recLen += 8;
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
            // 32 bytes per column plus the 32-byte main header and one terminator byte, which
            // matches the layout the reader expects.
            _dbffile.Write((short)(columns.Count * 32 + 33)); // Bytes in header
            _dbffile.Write((short)_recLen);  // Bytes per record

            _dbffile.Write(new byte[20]); // Reserved

            // Write the column list
            var nullByte11 = new byte[11];
            var nullByte14 = new byte[14];
            foreach (DBaseColumn col in columns)
            {
                // Names longer than 11 bytes are cut, so two long names can end up the same on
                // disk.
                _dbffile.Write(ToASCII(col.Name, nullByte11, 0x0, false));

                byte type = 0;
                byte len = 0;
                byte decimals = 0;
                switch (col.Type)
                {
                    case DBaseType.Numeric:
                        type = (byte)'N';
                        len = (byte)col.Length;
                        decimals = Convert.ToByte(col.Decimal);
                        break;
                    case DBaseType.Logical:
                        type = (byte)'L';
                        len = (byte)1;
                        decimals = (byte)0;
                        break;
                    case DBaseType.Character:
                        type = (byte)'C';
                        len = (byte)col.Length;
                        decimals = (byte)0;
                        break;
                    case DBaseType.Date:
                        type = (byte)'D';
                        len = (byte)8;
                        decimals = (byte)0;
                        break;
                    default:
                        throw new InvalidOperationException();
                }


                _dbffile.Write(type);
                // This writes an int, so it fills the four bytes before the length in the column
                // descriptor.
                _dbffile.Write(0);
                _dbffile.Write(len);
                _dbffile.Write(decimals);
                _dbffile.Write(nullByte14);
            }
            // Terminates the column list, and it is the extra byte counted in the header length.
            _dbffile.Write((byte)0x0D);
        }


        /// <summary>
        /// Writes a new record to the dbf
        /// </summary>
        /// <param name="values">record values indexed by column name</param>
        /// <returns></returns>
        public bool Write(IDictionary<string, object> values)
        {
            _recCount++;
            // Write the record
            _dbffile.Write((byte)0x20);
            for (int i = 0; i < _columns.Count; i++)
            {
                var c = _columns[i];
                object v;
                // A column missing from the dictionary gives null, which is written as an
                // all-space field.
                values.TryGetValue(c.Name, out v);

                bool isRightAligned = false;
                string text = ToDBFString(c, v, out isRightAligned);

                // Each field is padded or cut to the declared column length. Numbers are
                // right-aligned, so 3.5 with one decimal in a length of 6 is written as "   3.5".
                _dbffile.Write(ToASCII(text, (int)c.Length, 0x20, isRightAligned));
            }

            // Seek at the beginning and write the record count
            _dbffile.Seek(4, SeekOrigin.Begin);
            // The count is rewritten after every record so the header stays correct even if the
            // builder is never disposed.
            _dbffile.Write(_recCount);

            // Seek back at the end
            _dbffile.Seek(0, SeekOrigin.End);
            return true;
        }

        private static string ToDBFString(DBaseColumn column, object value, out bool isRightAligned)
        {
            isRightAligned = false;

            if (value == null)
                return string.Empty;

            switch (column.Type)
            {
                case DBaseType.Character:
                    return Convert.ToString(value,
                        CultureInfo.InvariantCulture);
                case DBaseType.Numeric:
                case DBaseType.Float:
                case DBaseType.Integer:
                case DBaseType.Double:
                    isRightAligned = true;
                    return Convert.ToDouble(value).ToString("F" + column.Decimal,
                        CultureInfo.InvariantCulture);
                case DBaseType.Logical:
                    return Convert.ToBoolean(value) ? "T" : "F";
                case DBaseType.Date:
                    return Convert.ToDateTime(value).ToString("yyyyMMdd",
                        CultureInfo.InvariantCulture);
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Converts a string to an ASCII byte[] array containing at
        /// most size byte. If the string is shorter than size,
        /// the array is padded with the specified padding character.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="size"></param>
        /// <param name="padding"></param>
        /// <returns></returns>
        private static byte[] ToASCII(string str, int size, byte padding,
            bool alignRight = false)
        {
            var buffer = new byte[size];
            return ToASCII(str, buffer, padding, alignRight);
        }

        private static byte[] ToASCII(string str, byte[] buffer,
            byte padding, bool alignRight = false)
        {
            // Takes as many whole characters as fit in the buffer once encoded, so multibyte
            // characters never produce more bytes than the buffer holds.
            int count = Math.Min(str.Length, buffer.Length);
            while (count > 0 && (Encoding.UTF8.GetByteCount(str.Substring(0, count)) > buffer.Length
                || char.IsHighSurrogate(str[count - 1])))
                count--;
            int byteCount = Encoding.UTF8.GetByteCount(str.Substring(0, count));
            int offset = alignRight ? buffer.Length - byteCount : 0;
            Encoding.UTF8.GetBytes(str, 0, count, buffer, offset);

            int start = alignRight ? 0 : byteCount;
            int end = alignRight ? offset : buffer.Length;
            for (int i = start; i < end; i++)
            {
                buffer[i] = padding;
            }
            return buffer;
        }

        public void Dispose()
        {
            _dbffile.Close();
        }
    }
}
