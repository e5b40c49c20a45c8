using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance
{
    /// <summary>
    /// Default COM interface of fgVertices (see ComDefaultInterface): the members of IfgVertices.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _fgVertices : IfgVertices
    {
    }
}
