/*
 * Declares the COM dispatch interface for a collection of boundaries: non-generic enumeration, a
 * count and adding one boundary, all of which fgBoundaries gets from its List base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    [Guid("eb0057c2-80d9-4e41-8e8c-ddd0c559d85b")]        
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IfgBoundaries
    {
        System.Collections.IEnumerator GetEnumerator();
        int Count { get;}
        void Add(IfgBoundary  boundary);
    }

}
