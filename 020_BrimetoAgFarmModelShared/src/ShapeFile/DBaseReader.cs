using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;

namespace Brimeto.Ag.FarmModel.Shared.ShapeFile
{
    /// <summary>
    /// Reads a DBF file
    /// </summary>
    public class DBaseReader : IDisposable
    {
        /// <summary>
        /// When false, Close only drops the reference and leaves the caller's stream open.
        /// </summary>
        private bool _ownsStream;
        private Stream _stream;
        private uint _numberOfRecords;
        private ushort _startOfRecords;
        private byte[] _record;
        private List<DBaseColumn> _columns;

        /// <summary>
        /// Opens a file to read from. The reader takes ownership of the file.
        /// </summary>
        /// <param name="path"></param>
        public DBaseReader(string path) : this(new FileStream(path, FileMode.Open, FileAccess.Read), true)
        {
        }

        /// <summary>
        /// Creates a new DBaseReader reading from a stream.
        /// </summary>
        /// <param name="stream">stream to read from</param>
        /// <param name="ownsStream">true if the stream will be closed with the reader. Default = true</param>
        public DBaseReader(Stream stream, bool ownsStream = true)
        {
            _stream = stream;
            _ownsStream = ownsStream;
            try
            {
                // If the header is rejected, an owned stream is closed here before the exception
                // propagates, so the file handle is not left open.
                ReadHeader();
            }
            catch
            {
                Close();
                throw;
            }
        }

        /// <summary>
        /// Closes the file if the file is opened by this reader
        /// </summary>
        public void Close()
        {
            if (_ownsStream && _stream != null)
                _stream.Close();
            _stream = null;
        }

        /// <summary>
        /// Returns true if the DBFReader is closed
        /// </summary>
        public bool IsClosed
        {
            get { return _stream == null; }
        }

        /// <summary>
        /// Reads the next record
        /// </summary>
        /// <returns>a boolean indicating if a record could be read
        /// (false e.g. at EOF)</returns>
        public bool Read()
        {
            // A short read at the end of the stream counts as no record; the buffer may then hold
            // a partial mix of old and new bytes.
            return _stream.Read(_record, 0, _record.Length) == _record.Length;
        }

        /// <summary>
        /// Seeks at the specified record index and reads it
        /// </summary>
        /// <param name="recordIndex"></param>
        /// <returns></returns>
        public bool Read(int recordIndex)
        {
            // Records have a fixed size, so record n starts at the header length plus n times the
            // record size. For example, with a 97-byte header and 15-byte records, record 2 starts
            // at byte 127.
            _stream.Seek(_startOfRecords + recordIndex * _record.Length,
                SeekOrigin.Begin);
            return Read();
        }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Column count
        /// </summary>
        public int FieldsCount
        {
            get { return _columns.Count; }
        }

        /// <summary>
        /// Record count
        /// </summary>
        public uint RecordCount
        {
            get { return _numberOfRecords; }
        }

        /// <summary>
        /// Return the name of column i
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public string GetName(int i)
        {
            // Names come back in lower case; GetOrdinal falls back to a case-insensitive match so
            // a name from GetName still finds its column.
            return _columns[i].Name.ToLower();
        }

        /// <summary>
        /// Returns the ordinal of the first column with the specified
        /// name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int GetOrdinal(string name)
        {
            // Returns -1 when no name matches, and the indexer then fails on the column lookup.
            int index = _columns.FindIndex(o => o.Name == name);
            if (index < 0)
                index = _columns.FindIndex(o => string.Equals(o.Name, name, StringComparison.CurrentCultureIgnoreCase));
            return index;
        }

        /// <summary>
        /// Returns the System.Type of the column i
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public Type GetFieldType(int i)
        {
            switch (_columns[i].Type)
            {
                case DBaseType.Character:
                    return typeof(string);
                case DBaseType.Logical:
                    return typeof(bool);
                case DBaseType.Date:
                    return typeof(DateTime);
                case DBaseType.Numeric:
                case DBaseType.Float:
                case DBaseType.Integer:
                case DBaseType.Double:
                    return typeof(double);
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns the value of the column i
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public object GetValue(int i)
        {
            DBaseColumn col = _columns[i];
            DBaseType type = col.Type;
            int offset = col.Offset;
            int length = col.Length;

            switch (type)
            {
                case DBaseType.Character:
                    return GetRawString(offset, length);
                case DBaseType.Logical:
                    return GetRawBool(offset);
                case DBaseType.Date:
                    return GetRawDate(offset, length);
                case DBaseType.Integer:
                    return GetRawInteger(offset);
                case DBaseType.Double:
                    return GetRawDouble(offset);

                case DBaseType.Numeric:
                case DBaseType.Float:
                    return GetRawNumeric(offset, length);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns a dictionary containing all the named column value
        /// of the current record. If a column with the specified
        /// name is present multiple times, only the first column value
        /// will be returned.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> GetValues()
        {
            // Keys ignore case, so "Area" and "AREA" collide and only the first column is kept.
            var values = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            for (int i = 0; i < _columns.Count; i++)
            {
                if (!values.ContainsKey(_columns[i].Name))
                    values.Add(_columns[i].Name, GetValue(i));
            }
            return values;
        }

        /// <summary>
        /// Returns the value of the first column with the specified name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        /// <summary>
        /// Returns the value of the column i
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public object this[int i]
        {
            get { return GetValue(i); }
        }

        private static DBaseType AsciiToType(byte asciiValue)
        {
            switch (char.ToUpper((char)asciiValue))
            {
                case 'C':
                    return DBaseType.Character;
                case 'D':
                    return DBaseType.Date;
                case 'F':
                    return DBaseType.Float;
                case 'I':
                    return DBaseType.Integer;
                case 'L':
                    return DBaseType.Logical;
                case 'N':
                    return DBaseType.Numeric;
                case 'O':
                    return DBaseType.Double;

            }
            throw new InvalidOperationException();
        }

        private void ReadHeader()
        {
            byte[] header = new byte[32];
            // Read Header
            if (_stream.Read(header, 0, header.Length) !=
                header.Length)
                throw new EndOfStreamException();
            // Only version bytes 0x03 and 0x83 are accepted, and 0x03 is the one the builder
            // writes.
            if (header[0] != 0x03 && header[0] != 0x83)
                throw new InvalidOperationException();

            // The record count and header length are little-endian fields at bytes 4 and 8 of the
            // 32-byte main header.
            _numberOfRecords = BitConverter.ToUInt32(header, 4);
            _startOfRecords = BitConverter.ToUInt16(header, 8);

            // Read Columns headers
            byte[] columnHeaders = new byte[_startOfRecords - 33];
            if (_stream.Read(columnHeaders, 0, columnHeaders.Length) !=
                columnHeaders.Length)
                throw new EndOfStreamException();

            _columns = new List<DBaseColumn>();
            int offset = 1;
            for (int i = 0; i < columnHeaders.Length; i += 32)
            {
                // Names use 11 bytes padded with NULs, and the cut at the first NUL removes that
                // padding.
                string name = Encoding.UTF8.GetString(
                    columnHeaders, i, 11);
                DBaseType type = AsciiToType(columnHeaders[i + 11]);
                byte length = columnHeaders[i + 16];
                byte decimals = columnHeaders[i + 17];
                int zeroPos = name.IndexOf('\0');
                if (zeroPos >= 0) name = name.Substring(0, zeroPos);

                // Offsets accumulate from the declared lengths, so a file with lengths 10 and 4
                // gives offsets 1 and 11 and a record of 15 bytes.
                _columns.Add(new DBaseColumn(name, type, length, 
                    decimals, offset));
                offset += length;
            }
            _record = new byte[offset];

            // Seek at the beginning
            _stream.Seek(_startOfRecords, SeekOrigin.Begin);
        }

        private bool? GetRawBool(int offset)
        {
            char c = char.ToUpper((char)_record[offset]);

            // A blank byte means the value was never set and gives null rather than false.
            if (c == ' ')
                return null;
            /* T = true, Y = true, '1' = true */
            else if (c == 'T' || c == 'Y' || c == '1')
                return true;
            /* F = false, N = false, '0' = false */
            else if (c == 'F' || c == 'N' || c == '0')
                return false;
            else throw new InvalidOperationException();
        }

        private DateTime? GetRawDate(int offset, int length)
        {
            string value = GetRawString(offset, length);
            if (string.IsNullOrEmpty(value))
                return null;

            var res = DateTime.MinValue;
            // Dates are eight digits, year then month then day. Text that does not parse gives
            // null instead of throwing.
            if (!DateTime.TryParseExact(value,
                "yyyyMMdd", CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out res))
                return null;

            return res;
        }

        /// <summary>
        /// Returns the current record value at offset as a double.
        /// 
        /// The column must be of type Double.
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        public double GetRawDouble(int offset)
        {
            return BitConverter.ToDouble(_record, offset);
        }

        /// <summary>
        /// Reads a 4-byte little-endian binary integer, not text, and widens it to double.
        /// </summary>
        public double GetRawInteger(int offset)
        {
            return BitConverter.ToInt32(_record, offset);
        }

        /// <summary>
        /// Returns the current record value at offset (for length bytes) as a double.
        /// 
        /// The column must be of type Numeric.
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public double? GetRawNumeric(int offset, int length)
        {
            string value = GetRawString(offset, length);
            if (string.IsNullOrEmpty(value))
                return null;

            double res;
            // Thousands separators and trailing signs are not allowed, so such text gives null.
            if (!double.TryParse(value, NumberStyles.AllowLeadingWhite |
                NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint |
                NumberStyles.AllowExponent, CultureInfo.InvariantCulture,
                out res))
                return null;
            return res;
        }

        private string GetRawString(int offset, int length)
        {
            // The text stops at the first NUL inside the field. The index is absolute in the
            // record, which is why the offset is subtracted.
            int zeroIdx = Array.FindIndex(_record, offset, length, v => v == 0);
            if (zeroIdx >= 0)
                length = zeroIdx - offset;
            return Encoding.UTF8.GetString(_record,
                offset, length).TrimEnd(' ');
        }
    }
}
