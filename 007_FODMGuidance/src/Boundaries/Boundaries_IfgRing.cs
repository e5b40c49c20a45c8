using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    /// <summary>
    /// Supported ring types
    /// </summary>
    public enum fgRingTypes
    {
        /// <summary>unknown (not set)</summary>
        Unknown = 0,
        /// <summary>Body of water (or non-obstructing)</summary>
        BodyOfWater = 1,
        /// <summary>Obstruction in field (house, trees)</summary>
        Obstruction = 2,
    }

    /// <summary>
    /// Interface to fgRing object
    /// </summary>
    [
        Guid("D97FB0D4-AB67-4bd5-981C-A3F5518994A4"), 
        InterfaceType(ComInterfaceType.InterfaceIsIDispatch)
    ]
    public interface IfgRing
    {
        /// <summary>
        /// Get/Set the type of this ring (body of water, obstruction)
        /// </summary>
        fgRingTypes RingType { get; set; }

        /// <summary>
        /// Read-only access to vertices for this ring
        /// </summary>
        IfgVertices Vertices { get; }
    }
}
