using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{    
    /// <summary>
    /// Interface providing access to a collection of interior rings
    /// </summary>
    [
        Guid("6c4bb2db-a0a2-4cd8-83ce-3c192da3e1d1"), 
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgInteriorRings : IfgRings
    {
        /// <summary>
        /// Gets single interior ring
        /// </summary>
        new IfgInteriorRing this[int zeroIdx] { get; }
    }
}
