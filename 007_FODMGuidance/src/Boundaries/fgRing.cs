/*
 * Serves as the shared base of exterior and interior rings. It owns the ring's vertex list, which
 * each constructor creates and no member ever replaces, and a ring type that keeps the enum's
 * default value until a caller sets it.
 */
namespace FODM.Guidance.Boundaries
{
    public abstract class fgRing : IfgRing
    {
        #region private members
        /// <summary>
        /// Neither constructor sets this, so RingType reads as the zero value of fgRingTypes until
        /// it is assigned.
        /// </summary>
        private fgRingTypes _ringType;
        private fgVertices _vertices;
        #endregion

        #region constructors
        public fgRing()
        {
            _vertices = new fgVertices();
        }
        /// <summary>
        /// A null array makes fgVertices throw when it reads the array's length.
        /// </summary>
        public fgRing(double[] vertexArray)
        {
            _vertices = new fgVertices(vertexArray);
        }
        #endregion

        #region IfgRing Members
        public fgRingTypes RingType
        {
            get
            {
                return _ringType;
            }
            set
            {
                _ringType = value;
            }
        }

        public fgVertices Vertices
        {
            get
            {
                return _vertices;
            }
        }

        /// <summary>
        /// The explicit interface property returns the same object as the public one, typed as
        /// IfgVertices for COM callers.
        /// </summary>
        IfgVertices IfgRing.Vertices
        {
            get
            {
                return Vertices;
            }
        }
        #endregion
        
    }
}
