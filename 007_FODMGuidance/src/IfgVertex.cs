/*
 * Declares the COM dispatch interface of a two-coordinate point. Patterns pass longitude as X and
 * latitude as Y.
 */
using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance
{
    [Guid("367fb403-05c7-41f0-bdd6-0f7296dfc99c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IfgVertex
    {
        void Set(double x, double y);
        double X { get; set; }
        double Y { get; set; }
    }
}
