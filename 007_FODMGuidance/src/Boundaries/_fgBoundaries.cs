using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    /// <summary>
    /// Default COM interface of fgBoundaries (see ComDefaultInterface): the members of IfgBoundaries.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _fgBoundaries : IfgBoundaries
    {
    }
}
