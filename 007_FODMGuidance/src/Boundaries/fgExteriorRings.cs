/*
 * Holds the exterior rings of a boundary as a List and exposes them to COM. NewRing creates a
 * ring, appends it and hands it back, so callers build rings in place rather than creating them
 * separately. Indexing is read-only, and the list can also be seen through the IfgRings interface.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    [Guid("ba884d74-96b3-4aef-ad25-7d8cf37d91d7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FODM_Guidance.fgExteriorRings")]
    [ComDefaultInterface(typeof(_fgExteriorRings))]

    public class fgExteriorRings : List<IfgExteriorRing>, _fgExteriorRings, IfgExteriorRings
    {
        #region public methods
        public new IEnumerator GetEnumerator()
        {
            return ((IEnumerable<IfgExteriorRing>)this).GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Hides the List indexer with a read-only one, so COM callers can read entries by
        /// zero-based position but cannot assign them. A bad index still throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public new IfgExteriorRing this[int zeroIdx]
        {
            get { return (IfgExteriorRing)base[zeroIdx]; }
        }
        /// <summary>
        /// Serves the IfgRings view of the same list. The as-cast yields null instead of throwing
        /// when an entry is not an IfgRing.
        /// </summary>
        IfgRing IfgRings.this[int zeroIdx] { get { return this[zeroIdx] as IfgRing; } }

        #region IfgRings Members

        /// <summary>
        /// Appends the new empty ring before returning it, so vertices the caller adds later
        /// already belong to the collection.
        /// </summary>
        public IfgExteriorRing NewRing()
        {
            IfgExteriorRing r = new fgExteriorRing();
            Add(r);
            return r;
        }

        public IfgExteriorRing NewRing(double[] vertexArray)
        {
            IfgExteriorRing r = new fgExteriorRing(vertexArray);
            Add(r);
            return r;
        }
        #endregion
    }
}
