using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Patterns
{
    /// <summary>
    /// Default COM interface of fgPatterns (see ComDefaultInterface): the members of IfgPatterns.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _fgPatterns : IfgPatterns
    {
    }
}
