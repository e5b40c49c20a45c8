/*
 * Holds a ring's vertices as a List of fgVertex exposed to COM. Points can be added as coordinate
 * pairs or vertex objects, or loaded from a flat array of alternating X and Y values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FODM.Guidance
{ 
    [Guid("b8966bb8-62d3-4dba-abb7-8f85e461eeed")]    
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FODM_Guidance.fgVertices")]
    [ComDefaultInterface(typeof(_fgVertices))]

    public class fgVertices : List<fgVertex> ,_fgVertices ,IfgVertices
    {

        #region constructors
        
        public fgVertices() : base() { }
        public fgVertices(double[] vertices)
            : base()
        {
            // Reads the array two values at a time. For {1, 2, 3, 4, 5} it adds (1, 2) and (3, 4),
            // and drops the trailing 5 because i + 1 < Length fails for it.
            for (int i = 0; i + 1 < vertices.Length; i += 2)
            {
                this.Add(new fgVertex(vertices[i],vertices[i+1]));
            }
        }
        #endregion

        #region IfgVertices Members

        public void Add(double x ,double y)
        {
            Add (new fgVertex(x,y));
        }
        /// <summary>
        /// Hides List.Add and forwards to it, so vertex objects and coordinate pairs go into the
        /// same list.
        /// </summary>
        public void Add(fgVertex vertex)
        {
            base.Add (vertex);
        }
        #endregion
        #region IEnumerable Members

        /// <summary>
        /// Returns the non-generic enumerator that IfgVertices declares; the cast reaches the
        /// list's own enumerator and avoids calling this method again.
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            return ((IEnumerable<fgVertex>)this).GetEnumerator();
        }

        #endregion
    }

}
