using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    /// <summary>
    /// Default COM interface of fgExteriorRings (see ComDefaultInterface): the members of IfgExteriorRings.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _fgExteriorRings : IfgExteriorRings
    {
    }
}
