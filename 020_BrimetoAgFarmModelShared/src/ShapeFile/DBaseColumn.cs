using System;

namespace Brimeto.Ag.FarmModel.Shared.ShapeFile
{
    /// <summary>
    /// Defines a column in the DBF file
    /// </summary>
    public class DBaseColumn
    {
        private string _name;

        private DBaseType _type;

        private byte _length;

        private byte _decimals;

        /// <summary>
        /// Byte position of the column within a record; the reader starts at 1 because byte 0 of
        /// each record holds the deletion flag.
        /// </summary>
        private int _offset;

        /// <summary>
        /// Creates a DBaseColumn
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="length"></param>
        /// <param name="decimals"></param>
        /// <param name="offset"></param>
        public DBaseColumn(
            string name,
            DBaseType type,
            byte length,
            byte decimals,
            int offset)
        {
            // Values are stored as given; no check ties length or offset to the record size.
            _name = name;
            _type = type;
            _length = length;
            _decimals = decimals;
            _offset = offset;
        }

        /// <summary>
        /// Column name
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Column type
        /// </summary>
        public DBaseType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Column offset inside a DBF record in bytes
        /// </summary>
        public int Offset
        {
            get { return _offset; }
        }

        /// <summary>
        /// Column legth (in bytes)
        /// </summary>
        public byte Length
        {
            get { return _length; }
        }

        /// <summary>
        /// Decimal count
        /// </summary>
        public byte Decimal
        {
            get { return _decimals; }
        }
    }
}
