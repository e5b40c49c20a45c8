/*
 * Chemical product adding EPANumber, Manufacturer, optional MaximumWindSpeed and BufferDistance
 * (null when unknown), Restricted and PostingRequired flags, and a ChemicalType.
 */
using System;

namespace Brimeto.Ag.FarmModel
{
    public class Chemical : Product
    {
        public Chemical(string key) : base(key) { }

        public string EPANumber { get; set; }

        public string Manufacturer { get; set; }

        public double? MaximumWindSpeed { get; set; }

        public double? BufferDistance { get; set; }

        public bool Restricted { get; set; }

        public bool PostingRequired { get; set; }

        public ChemicalType Type { get; set; }
    }
}
