/*
 * Declares the COM dispatch interface for an interior ring, adding a settable Crossable flag to
 * the inherited ring type and vertices.
 */
using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{    
    /// <summary>
    /// Interface to fgInteriorRing object
    /// </summary>
    [
        Guid("2a081785-56d5-4839-a777-c63511d8c78c"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch),
    ]
    public interface IfgInteriorRing : IfgRing
    {
        /// <summary>
        /// Read and written per ring, separately from the inherited RingType value.
        /// </summary>
        bool Crossable { get; set; }
    }
}
