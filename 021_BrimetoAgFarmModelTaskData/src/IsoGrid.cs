/*
 * Describes a GRD grid element and moves its cell data between memory and a binary file named
 * after Filename with a .bin extension. Type1 grids hold one byte zone id per cell, and other
 * types hold 32-bit integer values. LoadGridBinary appends the file contents to the in-memory
 * lists, and CreateGridBinary writes those lists out. Both resolve the file through
 * GetGridFilePath, which returns null for paths that leave the given folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("GRD")]
    internal class IsoGrid : IsoXmlElement
    {
        private readonly List<byte> _gridZoneIds = new List<byte>();
        private readonly List<int> _gridValues = new List<int>();

        public double MinimumLatitude { get; set; }

        public double MinimumLongitude { get; set; }

        public double CellSizeNorth { get; set; }

        public double CellSizeEast { get; set; }

        public ulong Columns { get; set; }

        public ulong Rows { get; set; }

        public string Filename { get; set; }

        public ulong? FileLength { get; private set; }

        public IsoGridType Type { get; set; }

        public byte? TreatmentZoneCode { get; set; }

        protected override void ReadAttributes(XElement element)
        {
            MinimumLatitude = element.DoubleAttribute("A");
            MinimumLongitude = element.DoubleAttribute("B");
            CellSizeNorth = element.DoubleAttribute("C");
            CellSizeEast = element.DoubleAttribute("D");
            Columns = element.ULongAttribute("E");
            Rows = element.ULongAttribute("F");
            Filename = element.StringAttribute("G");
            FileLength = element.NullableULongAttribute("H");
            Type = (IsoGridType)(int)element.ShortAttribute("I");
            TreatmentZoneCode = element.NullableByteAttribute("J");
        }

        protected override void WriteAttributes(XElement element)
        {
            // Eight fixed decimals with the invariant culture keep a period as the separator in
            // any locale; for example, 52.123456789 is written as "52.12345679".
            element.SetAttributeValue("A", MinimumLatitude.ToString("0.00000000", CultureInfo.InvariantCulture));
            element.SetAttributeValue("B", MinimumLongitude.ToString("0.00000000", CultureInfo.InvariantCulture));
            element.SetAttributeValue("C", CellSizeNorth.ToString("0.00000000", CultureInfo.InvariantCulture));
            element.SetAttributeValue("D", CellSizeEast.ToString("0.00000000", CultureInfo.InvariantCulture));
            element.SetAttributeValue("E", Columns);
            element.SetAttributeValue("F", Rows);
            element.SetAttributeValue("G", Filename);
            element.SetAttributeValue("H", FileLength);
            element.SetAttributeValue("I", (int)Type);
            element.SetAttributeValue("J", TreatmentZoneCode);
        }

        internal List<byte> GridZoneIds => _gridZoneIds;

        internal List<int> GridValues => _gridValues;

        internal void AddZoneIdToGrid(byte zoneId)
        {
            _gridZoneIds.Add(zoneId);
        }

        internal void AddValueToGrid(int value)
        {
            _gridValues.Add(value);
        }

        private string GetGridFilePath(string folder)
        {
            // An empty or null folder means the current directory. Example: folder "/tasks" with
            // Filename "GRD1" resolves to "/tasks/GRD1.bin", but "../GRD1" resolves to
            // "/GRD1.bin", which fails the prefix check and yields null.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            var file = Path.GetFullPath(Path.Combine(basePath, Filename + ".bin"));
            // The trailing separator stops a sibling folder such as "/tasks2" from matching the
            // prefix "/tasks".
            var prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            return file.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? file : null;
        }

        internal void LoadGridBinary(string folder)
        {
            var file = GetGridFilePath(folder);
            // A rejected path or a missing file leaves the lists untouched and reports nothing.
            if (file == null || !File.Exists(file)) return;

            try
            {
                using (var stream = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read)))
                {
                    // The lists are not cleared first, so values read here are appended after any
                    // already held.
                    while (stream.BaseStream.Position < stream.BaseStream.Length)
                    {
                        if (Type == IsoGridType.Type1)
                        {
                            _gridZoneIds.Add(stream.ReadByte());
                        }
                        else
                        {
                            // ReadInt32 consumes four little-endian bytes. A file whose length is
                            // not a multiple of four ends in an EndOfStreamException, caught
                            // below, and the values read so far are kept.
                            _gridValues.Add(stream.ReadInt32());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Open and read failures are recorded through Debug.AddError instead of being
                // thrown to the caller.
                var error = new DebugError { Exception = e };
                Debug.AddError(error);
            }
        }

        internal void CreateGridBinary(string folder)
        {
            var file = GetGridFilePath(folder);
            if (file == null) return;

            // FileMode.Create replaces any existing file, and unlike loading, failures here are
            // not caught and reach the caller.
            using (var stream = new BinaryWriter(File.Open(file, FileMode.Create)))
            {
                if (Type == IsoGridType.Type1)
                {
                    foreach (var d in _gridZoneIds)
                    {
                        stream.Write(d);
                    }
                }
                else if (Type == IsoGridType.Type2)
                {
                    foreach (var d in _gridValues)
                    {
                        stream.Write(d);
                    }
                }
            }
        }
    }
}
