using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    /// <summary>
    /// Interface to FODM Exterior ring object
    /// </summary>
    [
        Guid("78087153-dd29-4dd3-95e3-4a0a507af808"), 
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgExteriorRing
    {
        /// <summary>
        /// Get read-only access to the interior rings collection
        /// </summary>
        IfgInteriorRings InteriorRings { get; }
    }
}
