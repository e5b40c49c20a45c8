/*
 * Describes a hole inside an exterior ring. It reuses fgRing for the vertices and ring type, and
 * adds a Crossable flag.
 */
using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    [Guid("41c7d475-b177-4ee6-8abc-5ab73ca16d28")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgInteriorRing")]

    public class fgInteriorRing : fgRing, IfgInteriorRing
    {
        #region private members
        /// <summary>
        /// Starts false, so a ring is not crossable unless a caller sets this flag.
        /// </summary>
        bool _crossable = false;
        #endregion
        #region public methods
        public fgInteriorRing() 
        {            
        }
        /// <summary>
        /// Passes the flat coordinate array to fgRing, which pairs the values into vertices.
        /// </summary>
        public fgInteriorRing(double[] vertexArray) 
            : base(vertexArray) { }
        #endregion
        #region IfgInteriorRing Members

        public bool Crossable
        {
            get
            {
                return _crossable;
            }
            set
            {
                _crossable = value;
            }
        }
        #endregion
    }
}
