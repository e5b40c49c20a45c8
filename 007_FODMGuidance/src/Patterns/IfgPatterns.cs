using System;
using System.Runtime.InteropServices;
using MapShots.COM.FODM;
using System.Collections;

namespace FODM.Guidance.Patterns
{    
    /// <summary>
    /// Represents a keyed collection of patterns defined for a FODM
    /// Field.
    /// </summary>
    [
        Guid("f5852288-fb19-4b42-9174-1882ae3d73f5"),
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)

    ]
    public interface IfgPatterns
    {
        /// <summary>
        /// Get an enumerator of the collection
        /// </summary>
        IEnumerator GetEnumerator();

        /// <summary>
        /// Get the count of elements in the collection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Append a new pattern to the collection
        /// </summary>
        /// <param name="pattern">fgPattern interface to add</param>
        void Add(IfgPattern pattern);

        /// <summary>
        /// Access an element from the collection by its key
        /// </summary>
        IfgPattern this[string key] { get; }
    }
}
