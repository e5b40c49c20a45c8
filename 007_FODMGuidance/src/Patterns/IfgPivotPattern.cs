using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Patterns
{
    /// <summary>
    /// Interface to pivot-type patterns.  Pivots define circular passes
    /// </summary>
    [
        Guid("02E4EF0D-DEF2-4180-952E-799E927784F0"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgPivotPattern : IfgPattern
    {
        /// <summary>
        /// Defines the center and a point on the outside of the pivot
        /// </summary>
        /// <param name="center">Center coordinate</param>
        /// <param name="b">An outside coordinate on the pivot</param>
        void Set(IfgVertex center, IfgVertex b);

        /// <summary>
        /// Defines the center and a point on the outside of the pivot
        /// </summary>
        /// <param name="centerLon">Center longitude</param>
        /// <param name="centerLat">Center latitude</param>
        /// <param name="bLon">The outside coordinate longitude</param>
        /// <param name="bLat">The outside coordinate latitude</param>
        void Set(double centerLon, double centerLat, double bLon, double bLat);

        /// <summary>
        /// Get/Set Center of pivot
        /// </summary>
        IfgVertex Center { get; set; }
        
        /// <summary>
        /// Get/Set An exterior coordinate of the pivot
        /// </summary>
        IfgVertex B { get; set; }
    }
}
