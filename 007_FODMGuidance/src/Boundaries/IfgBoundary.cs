/*
 * Declares the COM dispatch interface of one boundary: a key, a name, a description and read-only
 * access to its collection of exterior rings.
 */
using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("13ed8b45-6e55-41ee-b705-d8485721a5b8")]
    public interface IfgBoundary
    {
        #region Boundary Properties
        string Key { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        #endregion
        #region IfgBoundary Members

        IfgExteriorRings ExteriorRings
        {
            get;
        }

        #endregion
    }

}
