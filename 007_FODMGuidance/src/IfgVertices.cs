/*
 * Declares the COM dispatch interface of a vertex list: append a point from two coordinates,
 * enumerate the points and count them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FODM.Guidance
{
    [Guid("3267c33c-ec21-4786-8ada-200949ebaa41")]    
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IfgVertices
    {
        void Add(double x, double y);
        System.Collections.IEnumerator GetEnumerator();
        int Count { get; }
    }
}
