using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace FODM.Guidance.Boundaries
{
    /// <summary>
    /// Interface providing access to a collection of rings.
    /// </summary>
    /// <remarks>
    /// The collection of rings is inherited by Exterior and Interior access so
    /// is not directly activatable.
    ///</remarks>
    [
        Guid("f7701bca-d1ff-4e38-9b00-2d4994538e7e"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgRings 
    {
        /// <summary>
        /// Get an enumerator for the collection
        /// </summary>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Get count of rings in collection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Get a single item from the collection
        /// </summary>
        /// <param name="zeroIdx">Zero-based index</param>
        IfgRing this[int zeroIdx] { get; }
    }
}
