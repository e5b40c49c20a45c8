/*
 * Describes an outer ring of a boundary. It reuses fgRing for its vertex list and ring type, and
 * adds its own collection of interior rings, which is created once per ring and is never replaced.
 */
using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    [Guid("25c965e7-4445-4f0c-bf28-b92d11ef6944")]    
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgExteriorRing")]
    public class fgExteriorRing : fgRing,IfgExteriorRing
    {
        #region private members
        /// <summary>
        /// Has no setter, so each exterior ring keeps this one interior collection for its whole
        /// life.
        /// </summary>
        IfgInteriorRings _interiorRings = new fgInteriorRings();
        #endregion

        #region public methods
        public fgExteriorRing() 
        {        
        }
        /// <summary>
        /// Passes the flat coordinate array to fgRing, which pairs the values into vertices.
        /// </summary>
        public fgExteriorRing(double[] vertexArray) : base(vertexArray) {}
        #endregion

        #region IfgExteriorRing Members

        public IfgInteriorRings InteriorRings
        {
            get
            {
                return _interiorRings;
            }
        }
        #endregion
    }
}
