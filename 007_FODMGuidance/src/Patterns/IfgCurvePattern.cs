using System;
using System.Runtime.InteropServices;
using MapShots.COM.FODM;
using System.Collections;

namespace FODM.Guidance.Patterns
{
    /// <summary>
    /// Interface to AdaptiveCurve Pattern
    /// </summary>
    [
        Guid("DFBA435D-6D09-46c7-A48A-576DC70979B2"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgCurvePattern : IfgPattern
    {
        /// <summary>
        /// Adds another point to the curve polyline
        /// </summary>
        /// <param name="pnt">fgVertex</param>
        void AddPoint(IfgVertex pnt);
        /// <summary>
        /// Overload of AddPoint method
        /// </summary>
        void AddPoint(double Lon, double Lat);
        /// <summary>
        /// Changes the adaptive to fixed curve
        /// </summary>
        void SetIsFixed(bool bIsFixed);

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
