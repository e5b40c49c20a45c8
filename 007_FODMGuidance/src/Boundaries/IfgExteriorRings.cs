using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    /// <summary>
    /// Interface providing access to a collection of exterior rings
    /// </summary>
    [
        Guid("9b46840d-8e7d-4cef-a9c8-53d2e67ead36"), 
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgExteriorRings : IfgRings
    {
        /// <summary>
        /// Hides the base indexer so callers get an exterior ring, with its interior rings, without
        /// casting; zeroIdx is zero-based.
        /// </summary>
        new IfgExteriorRing this[int zeroIdx] { get; }

        /// <summary>
        /// Creates and returns a new exterior ring.
        /// </summary>
        IfgExteriorRing NewRing();

        IfgExteriorRing NewRing(double[] vertexArray);

    }
}
