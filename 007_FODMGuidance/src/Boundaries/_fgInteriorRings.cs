using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    /// <summary>
    /// Default COM interface of fgInteriorRings (see ComDefaultInterface): the members of IfgInteriorRings.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _fgInteriorRings : IfgInteriorRings
    {
    }
}
