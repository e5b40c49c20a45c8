/*
 * Holds one boundary: three text fields that start as empty strings, and an exterior-ring
 * collection that each instance creates for itself. The class exposes a setter for that collection
 * that the interface does not declare, so only code holding the concrete type can swap it.
 */
using System;
using System.Runtime.InteropServices;

namespace FODM.Guidance.Boundaries
{
    [Guid("4c932a41-4b28-4a71-be3a-c27fe70e8cb2")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgBoundary")]
    public class fgBoundary : IfgBoundary
    {
        private string _key = "";
        private string _name = "";
        private string _description = "";
        /// <summary>
        /// Created with the boundary, so ExteriorRings is never null until a caller assigns null
        /// through the setter.
        /// </summary>
        private IfgExteriorRings _exteriorRings = new fgExteriorRings();
        public fgBoundary()
        {
        }
        #region IfgBoundary Members

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Returns the same collection object each time, so rings added through the result stay on
        /// this boundary.
        /// </summary>
        public IfgExteriorRings ExteriorRings
        {
            get
            {
                return _exteriorRings;
            }
            set
            {
                _exteriorRings = value;
            }
        }

        #endregion
    }
}
