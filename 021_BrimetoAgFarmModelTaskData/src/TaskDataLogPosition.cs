using System;
using System.IO;
using System.Globalization;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// This class handles the mequivalent of LogPosition.ini data structure. It can be populated
    /// from Iso data or from a reader and specified mask.
    /// </summary>
    class TaskDataLogPosition
    {
        /// <summary>
        /// Degrees, decoded from signed 1e-7 degree units when read from the stream. NaN when the
        /// mask marks the item as unsupported, and IsValid then rejects it.
        /// </summary>
        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
        /// <summary>
        /// Metres, converted from millimetres on read. Null when the mask marks the item as
        /// unsupported.
        /// </summary>
        public double? Altitude { get; private set; }
        public IsoPositionStatusType Status { get; private set; }
        public double? PDOP { get; private set; }
        public double? HDOP { get; private set; }
        public byte Satellites { get; private set; }
        public ulong UtcTime { get; private set; }
        public UInt16 UtcDate { get; private set; }

        /// <summary>
        /// Set only when IsValid passes, so it stays null for positions with NaN, 0/0, out-of-range
        /// coordinates or an invalid status.
        /// </summary>
        public Point Point { get; private set; }

        public TaskDataLogPosition()
        {
        }

        /// <summary>
        /// Construct the log position from Iso position data. The values of the Iso data will have been masked by 
        /// the LogPosition.ini options when the Iso was saved.
        /// </summary>
        /// <param name="isoPosition"></param>
        public TaskDataLogPosition(IsoPosition isoPosition)
        {
            Latitude = isoPosition.Latitude;
            Longitude = isoPosition.Longitude;
            // Keeps null as null so a missing altitude is not turned into zero metres.
            Altitude = isoPosition.Altitude == null ? (double?)null : (double)isoPosition.Altitude;

            Status = isoPosition.Status;
            PDOP = isoPosition.PDOP;
            HDOP = isoPosition.HDOP;
            Satellites = isoPosition.Satellites;

            UtcTime = isoPosition.UtcTime;
            UtcDate = isoPosition.UtcDate;

            // Point is built only from a usable fix. Callers must treat a null Point as "no
            // position".
            if (this.IsValid())
            {
                Point = new Point();
                Point.Latitude = this.Latitude;
                Point.Longitude = this.Longitude;
                Point.Altitude = this.Altitude;
            }
        }

        /// <summary>
        /// Construct the log position from a file and the mask from the file. This implementation is
        /// optimised to read directly from a file, rather than copy its bytes to a MemoryStream, as
        /// per the original C++ code.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        public static TaskDataLogPosition Read(BinaryReader reader, IsoPositionMask mask)
        {
            // The Read calls must stay in this order. It is the field order of the binary record,
            // and each masked-out or constant field consumes no bytes, so reordering shifts every
            // later field.
            TaskDataLogPosition result = new TaskDataLogPosition();
            result.ReadLatitude(reader, mask);
            result.ReadLongitude(reader, mask);
            result.ReadAltitude(reader, mask);
            result.ReadStatus(reader, mask);
            result.ReadPDOP(reader, mask);
            result.ReadHDOP(reader, mask);
            result.ReadSatellites(reader, mask);
            result.ReadUtcTime(reader, mask);
            result.ReadUtcDate(reader, mask);
            // Validation runs after every field is read so the status byte is known and the reader
            // sits at the start of the next record.
            if (result.IsValid())
            {
                result.Point = new Point();
                result.Point.Latitude = result.Latitude;
                result.Point.Longitude = result.Longitude;
                result.Point.Altitude = result.Altitude;
            }
            return result;
        }

        /// <summary>
        /// Read the latitude from the data stream, using the mask to determine the number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadLatitude(BinaryReader reader, IsoPositionMask mask)
        {
            // The mask has three states: null means the item is absent, empty means it is stored
            // in the stream, and non-empty text is a constant shared by every record.
            if (mask.Latitude != null)
            {
                if (mask.Latitude.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    Latitude = double.Parse(mask.Latitude, CultureInfo.InvariantCulture);
                }
                else
                {
                    // length indicates 10^(-7) deg units in the file
                    Latitude = (double)reader.ReadInt32() / 10000000.0;
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                Latitude = double.NaN;
            }
        }

        /// <summary>
        /// Read the longitude from the data stream, using the mask to determine the number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadLongitude(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.Longitude != null)
            {
                if (mask.Longitude.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    Longitude = double.Parse(mask.Longitude, CultureInfo.InvariantCulture);
                }
                else
                {
                    // length indicates 10^(-7) deg units in the file
                    Longitude = (double)reader.ReadInt32() / 10000000.0;
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                Longitude = double.NaN;
            }
        }

        /// <summary>
        /// Read the altitude from the data stream, using the mask to determine the number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadAltitude(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.Altitude != null)
            {
                if (mask.Altitude.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    // value is in mm, not meters!!!
                    Altitude = (double)long.Parse(mask.Altitude, CultureInfo.InvariantCulture) * 0.001;
                }
                else
                {
                    // length indicates mm units in the file
                    // value is in mm, not meters!!!
                    Altitude = (double)reader.ReadInt32() * 0.001;
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                Altitude = null;
            }
        }

        /// <summary>
        /// Read the status from the data stream, using the mask to determine the number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadStatus(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.Status != null)
            {
                if (mask.Status.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    Status = (IsoPositionStatusType)short.Parse(mask.Status, CultureInfo.InvariantCulture);
                }
                else
                {
                    // empty indicates a single byte in the file
                    Status = (IsoPositionStatusType)reader.ReadByte();
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                Status = IsoPositionStatusType.NotAvailable;
            }
        }

        /// <summary>
        /// Read the PDOP value from the data stream, using the mask to determine the number of bytes.
        /// NOTE: PDOP is defined in the iso schema as a value in the range [0.0..25.5], with a resolution
        /// of 0.1. When placed in the iso file, the value is multiplied by 10.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadPDOP(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.PDOP != null)
            {
                if (mask.PDOP.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    PDOP = double.Parse(mask.PDOP, CultureInfo.InvariantCulture);
                }
                else
                {
                    // length indicates 10^(-1) units in the file
                    PDOP = (double)reader.ReadUInt16() / 10.0;
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                PDOP = null;
            }
        }

        /// <summary>
        /// Read the HDOP value from the data stream, using the mask to determine the number of bytes.
        /// NOTE: HDOP is defined in the iso schema as a value in the range [0.0..25.5], with a resolution
        /// of 0.1. When placed in the iso file, the value is multiplied by 10.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadHDOP(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.HDOP != null)
            {
                if (mask.HDOP.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    HDOP = double.Parse(mask.HDOP, CultureInfo.InvariantCulture);
                }
                else
                {
                    // length indicates 10^(-1) units in the file
                    HDOP = (double)reader.ReadUInt16() / 10.0;
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                HDOP = null;
            }
        }

        /// <summary>
        /// Read the satellites value from the data stream, using the mask to determine the number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadSatellites(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.Satellites != null)
            {
                if (mask.Satellites.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    Satellites = byte.Parse(mask.Satellites, CultureInfo.InvariantCulture);
                }
                else
                {
                    // empty indicates a single byte in the file
                    Satellites = reader.ReadByte();
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                Satellites = 0;
            }
        }

        /// <summary>
        /// Read the UTC time value from the data stream, using the mask to determine the number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadUtcTime(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.UtcTime != null)
            {
                if (mask.UtcTime.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    UtcTime = ulong.Parse(mask.UtcTime, CultureInfo.InvariantCulture);
                }
                else
                {
                    // empty indicates a 32-bit value in the file
                    UtcTime = reader.ReadUInt32();
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                UtcTime = 0;
            }
        }

        /// <summary>
        /// Read the UTC data value from the data stream, using the mask to determine the number of bytes.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="mask"></param>
        private void ReadUtcDate(BinaryReader reader, IsoPositionMask mask)
        {
            if (mask.UtcDate != null)
            {
                if (mask.UtcDate.Length != 0)
                {
                    // a non-empty indicates a constant value in the iso file
                    UtcDate = UInt16.Parse(mask.UtcDate, CultureInfo.InvariantCulture);
                }
                else
                {
                    // empty indicates a 16-bit value in the file
                    UtcDate = reader.ReadUInt16();
                }
            }
            else
            {
                // null indicates the ISO does not support this item
                UtcDate = 0;
            }
        }

        /// <summary>
        /// Test if the values of latitude and longitude are valid. 
        /// </summary>
        /// <returns>
        /// True if latitude and longitude are not NaN or undefined (0)
        /// and not out of range, false otherwise.
        /// </returns>
        private bool IsValid()
        {
            if (double.IsNaN(Latitude) || double.IsNaN(Longitude))
            {
                return false;
            }

            // if both latitude and longitude are 0, then we hava a problem
            if ((Latitude == 0.0) && (Longitude == 0.0))
            {
                return false;
            }

            if (Math.Abs(Latitude) > 90.0)
            {
                return false;
            }

            if (Math.Abs(Longitude) > 180.0)
            {
                return false;
            }

            // Coordinates alone are not enough. A fix whose status the repository marks as invalid
            // is also rejected.
            if (TaskDataHelper.IsoRepository.IsInvalidPositionStatus(Status))
            {
                return false;
            }

            return true;
        }
    }
}
