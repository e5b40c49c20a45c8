using System;
using System.Runtime.InteropServices;
using MapShots.COM.FODM;
using System.Collections;

namespace FODM.Guidance.Patterns
{
    /// <summary>
    /// Interface to Contour Pattern
    /// </summary>
    [
        Guid("00E0142E-DD1C-4760-B496-4428E952C467"), 
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgContourPattern : IfgPattern
    {
        /// <summary>
        /// Adds another point to the contour polyline
        /// </summary>
        /// <param name="pnt">fgVertex</param>
        void AddPoint(IfgVertex pnt);
        /// <summary>
        /// Overload of AddPoint method
        /// </summary>
        void AddPoint(double Lon, double Lat);
        
        /// <summary>
        /// Gets the collection enumerator
        /// </summary>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Count of nodes in the collection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Single node of the collection
        /// </summary>
        /// <param name="index">Zero-based index</param>
        IfgVertex this[int index] { get; }

    }
}
