/*
 * Stores one point as two doubles and writes or reads it as a Point element with X and Y children.
 * All patterns and vertex lists use this class as their point type.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Globalization;

namespace FODM.Guidance
{
    [Guid("b9db3a50-7db3-4822-899b-6a96c83abab2")]    
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgVertex")]
    public class fgVertex : IfgVertex
    {
        private double _x, _y;
        #region constructors
        public fgVertex()       { }
        /// <summary>
        /// Routes through Set so that both constructors store the coordinates the same way.
        /// </summary>
        public fgVertex(double x, double y) { Set(x, y); }
        #endregion
        #region IfgVertex Members

        public void Set(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }
        #endregion
        #region import and export 

        /// <summary>
        /// Each coordinate is set only when its element is present, so a missing Y stays 0 on a new
        /// vertex. Text that is not a number throws FormatException.
        /// </summary>
        public void ImportXmlNode(XmlNode node)
        {
            XmlNode childNode = node.SelectSingleNode("X");
            if (childNode != null)
            {
                X = double.Parse(childNode.InnerText, CultureInfo.InvariantCulture.NumberFormat);
            }
            childNode = node.SelectSingleNode("Y");
            if (childNode != null)
            {
                Y = double.Parse(childNode.InnerText, CultureInfo.InvariantCulture.NumberFormat);
            }
        }
        public void AppendXml(XmlWriter writer)
        {
            writer.WriteStartElement("Point");
            // The "R" format and the invariant culture write a value such as -93.25 with a dot
            // separator and enough digits to read back to the same double.
            writer.WriteElementString("X", X.ToString("R", CultureInfo.InvariantCulture.NumberFormat));
            writer.WriteElementString("Y", Y.ToString("R", CultureInfo.InvariantCulture.NumberFormat));
            writer.WriteEndElement();
        }
        #endregion
    }
}
