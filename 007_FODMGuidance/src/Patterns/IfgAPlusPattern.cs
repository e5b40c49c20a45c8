using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Patterns
{
    /// <summary>
    /// Subclass of patterns.  Pattern defined by a single point "A"
    /// and a heading in decimal degrees.
    /// </summary>
    [
        Guid("7899D2B5-4A8D-47fd-8FE7-598FC7E98C59"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgAPlusPattern : IfgPattern
    {
        /// <summary>
        /// Defines the start (A) and heading of the line.
        /// </summary>
        /// <param name="Heading">Heading in decimal degrees</param>
        void Set(IfgVertex a, double Heading);

        /// <summary>
        /// Defines the start (A) and heading of the line.
        /// </summary>
        /// <param name="aLon">Longitude of A</param>
        /// <param name="aLat">Latitude of A</param>
        /// <param name="Heading">Heading of the line in decimal degrees</param>
        void Set(double aLon, double aLat, double Heading);

        /// <summary>
        /// Get/Set A of this pattern
        /// </summary>
        IfgVertex A { get; set; }
        /// <summary>
        /// Get/Set heading of this pattern
        /// </summary>
        double Heading { get; set; }
    }
}
