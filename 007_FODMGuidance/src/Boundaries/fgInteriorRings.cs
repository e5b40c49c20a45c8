/*
 * Holds the interior rings that belong to one exterior ring. It mirrors fgExteriorRings: a
 * read-only typed indexer, an IfgRings view, and NewRing factories that append each ring before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    [Guid("c82654c1-6920-4e2e-af95-8522ba5f7174")]    
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgInteriorRings")]
    [ComDefaultInterface(typeof(_fgInteriorRings))]
    public class fgInteriorRings : List<IfgInteriorRing>,_fgInteriorRings,IfgInteriorRings
    {
        public new IEnumerator GetEnumerator()
        {
            return ((IEnumerable<IfgInteriorRing>) this).GetEnumerator();
        }
        /// <summary>
        /// Read-only replacement for the List indexer, so COM callers cannot assign entries; an
        /// index out of range still throws from the base list.
        /// </summary>
        public new IfgInteriorRing this[int zeroIdx]
        {
            get { return (IfgInteriorRing) base[zeroIdx]; }
        }
        /// <summary>
        /// Returns the entry through an implicit reference conversion, which shows that every
        /// IfgInteriorRing is also an IfgRing.
        /// </summary>
        IfgRing IfgRings.this[int zeroIdx] {  get { return this[zeroIdx]; }  }
        
        /// <summary>
        /// Creates an empty ring, adds it and returns it, so the caller fills it in while it is
        /// already in the list.
        /// </summary>
        public IfgInteriorRing NewRing()
        {
            IfgInteriorRing newRing = new fgInteriorRing();
            Add(newRing);
            return newRing;
        }
        /// <summary>
        /// Each consecutive pair of values in vertInArray becomes one vertex, and a trailing odd
        /// value is dropped by fgVertices.
        /// </summary>
        public IfgInteriorRing NewRing(double[] vertInArray)
        {
            IfgInteriorRing newRing = new fgInteriorRing(vertInArray);
            Add(newRing);
            return newRing;
        }
    }
}
