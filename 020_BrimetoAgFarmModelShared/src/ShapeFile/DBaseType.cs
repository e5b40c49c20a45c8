namespace Brimeto.Ag.FarmModel.Shared.ShapeFile
{
    /// <summary>
    /// dBase field types (the type letter of a DBF field descriptor).
    /// </summary>
    public enum DBaseType
    {
        /// <summary>C: text.</summary>
        Character,
        /// <summary>L: logical (T/F/Y/N/?).</summary>
        Logical,
        /// <summary>D: date (YYYYMMDD).</summary>
        Date,
        /// <summary>N: numeric text.</summary>
        Numeric,
        /// <summary>F: floating point text.</summary>
        Float,
        /// <summary>I: 32-bit integer.</summary>
        Integer,
        /// <summary>O: 8-byte double.</summary>
        Double
    }
}
