using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Patterns
{
    /// <summary>
    /// Subclass of AB patterns.  Creates a line of passes which may exceed the A and B line
    /// in order to consistently cover the work area.
    /// </summary>
   [
        Guid("23658bb0-eaf2-4cf6-90a1-94a26df5d444"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgABPattern : IfgPattern
    {
        /// <summary>
        /// Defines the start (A) and end (B) of the line.
        /// </summary>
        void SetAB(IfgVertex a, IfgVertex b);

        /// <summary>
        /// Defines the start (A) and end (B) of the line.
        /// </summary>
        /// <param name="aLon">Longitude of A</param>
        /// <param name="aLat">Latitude of A</param>
        /// <param name="bLon">Longitude of B</param>
        /// <param name="bLat">Latitude of B</param>
        void SetAB(double aLon, double aLat, double bLon, double bLat);

        /// <summary>
        /// Get/Set A of this pattern
        /// </summary>
        IfgVertex A { get; set; }
        /// <summary>
        /// Get/Set B of this pattern
        /// </summary>
        IfgVertex B { get; set; }
    }
}
