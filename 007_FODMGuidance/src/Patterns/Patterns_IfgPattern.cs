using System;
using System.Runtime.InteropServices;
using MapShots.COM.FODM;

namespace FODM.Guidance.Patterns
{
    /// <summary>
    /// Pattern types supported by IfgPattern
    /// </summary>
    [Flags]
    public enum fgPatternTypes
    {
        /// <summary>Undefined pattern type (invalid)</summary>
        Unknown = 0,

        /// <summary>AB</summary>
        AB = 0x0001,
        /// <summary>AB+</summary>
        APlus = 0x0002,
        /// <summary>mask for AB (0x00F)</summary>
        ABMask = 0x000F,

        /// <summary>Pivot/Sprinkle Irrigator</summary>
        Pivot = 0x0010,
        /// <summary>Mask for pivot pattern (0x0F0)</summary>
        PivotMask = 0x00F0,

        /// <summary>Curved sequential passes</summary>
        AdaptiveCurve = 0x0100,
        /// <summary>Curved fixed heading passes</summary>
        FixedCurve = 0x0200,
        /// <summary>ACurt, FCurve mask (0xF00)</summary>
        CurveMask = 0x0F00,

        /// <summary>Parallels a polyline</summary>
        Contour = 0x1000,
        /// <summary>Contour mask (0xF000)</summary>
        ContourMask = 0xF000,
    }

    /// <summary>
    /// Base contract shared by every pattern subtype. PatternType has no setter, so the subtype
    /// fixes it. Each pattern family owns one hex digit of fgPatternTypes. Test the family with its
    /// mask, not by equality: FixedCurve 0x0200 &amp; CurveMask 0x0F00 = 0x0200, which is non-zero,
    /// so it is a curve. Contour 0x1000 &amp; CurveMask = 0, so it is not. Offset is signed, so
    /// pass #0 may fall on either side of the reference. Key is the lookup key of IfgPatterns, so
    /// set it before relying on keyed access.
    /// </summary>
    [
        Guid("c1a1ce2c-6615-4210-a7e4-b0e799817689"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgPattern
    {
        /// <summary>
        /// A string unique identifier set and retrieved by the calling code.
        /// </summary>
        /// <remarks>
        /// This value may be used to relate this pattern to any XML-defined
        /// field reference data external to this library.
        /// </remarks>
        string Key { get; set; }
        /// <summary>
        /// Optional name for the pattern
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Optional description of the pattern
        /// </summary>
        string Description { get; set; }
        /// <summary>
        /// Gets the specific type of pattern this instance is
        /// </summary>
        fgPatternTypes PatternType { get; }
        /// <summary>
        /// Get/Set the offset for this pattern.  Offset is how far (signed) pass #0 is
        /// from the reference that defines this pattern.
        /// </summary>
        double Offset { get; set; }
        /// <summary>
        /// Optional width override
        /// </summary>
        double Width { get; set; }
        /// <summary>
        /// Get a reference to FODM Properties collection
        /// </summary>
        IfoProperties Properties { get; }
        
    }
}
