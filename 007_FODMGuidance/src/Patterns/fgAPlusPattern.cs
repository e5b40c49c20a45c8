/*
 * Holds a guidance line given by one point A and a heading. It follows the same export and import
 * scheme as the other patterns: fgPattern writes or reads the shared fields, and then this class
 * handles a Heading element and a Points element holding the single point. Its type is APlus from
 * construction onward.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Globalization;

namespace FODM.Guidance.Patterns
{
    [Guid("07578A82-CA0E-4995-AAE4-34C36C44B390")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgAPlusPattern")]
    public class fgAPlusPattern : fgPattern,IfgAPlusPattern
    {

        private fgVertex _a;
        private double _Heading;
        public fgAPlusPattern() : base()
        {
            this.PatternType  = fgPatternTypes.APlus;
        }
        public fgAPlusPattern(IfgVertex a, double Heading)
            : base()
        {
            PatternType = fgPatternTypes.APlus;
            Set(a,Heading );
        }

        /// <summary>
        /// Longitude and latitude become the X and Y of a new fgVertex.
        /// </summary>
        public fgAPlusPattern(double aLon, double aLat, double Heading)
            : base()
        {
            PatternType = fgPatternTypes.APlus;
            Set(aLon, aLat,Heading);            
        }

        #region IfgAPlusPattern Members

        public void  Set(double aLon, double aLat, double Heading)
        {
            Set(new fgVertex(aLon,aLat) , Heading);
        }

        /// <summary>
        /// The cast means only fgVertex instances or null can be assigned; any other IfgVertex
        /// throws InvalidCastException.
        /// </summary>
        public void  Set( IfgVertex a, double Heading)
        {
            _a = (fgVertex)a;
            _Heading = Heading;
        }

        public IfgVertex A
        {
            get {   return _a;  }
            set 
            {   
                _a = (fgVertex)value; 
            }
        }

        public double Heading
        {
            get{return _Heading;}
            set{_Heading=value;}
        }
        #endregion

        #region IfgPattern import,export XML
        /// <summary>
        /// Heading is parsed with the invariant culture, so "12.5" reads the same on any machine
        /// locale, and text that is not a number throws FormatException. Without a Heading element
        /// the current value stays. Only the first Point is used.
        /// </summary>
        public override void ImportXmlNode(XmlNode node)
        {
            base.ImportXmlNode(node);
            XmlNode childNode = node.SelectSingleNode("Heading");
            if (childNode != null)
            {
                Heading = double.Parse(childNode.InnerText, CultureInfo.InvariantCulture.NumberFormat);
            }
            XmlNodeList points = node.SelectNodes("Points/Point");
            if (points.Count > 0)
            {
                fgVertex point = new fgVertex();
                point.ImportXmlNode(points.Item(0));
                _a = point;               
            }
        }
        /// <summary>
        /// The "R" format writes a heading that parses back to the same double. The Heading element
        /// comes before Points. The last WriteEndElement closes the Pattern element that
        /// fgPattern.AppendXml left open.
        /// </summary>
        public override void AppendXml(XmlWriter writer)
        {
            base.AppendXml(writer);
            writer.WriteElementString("Heading", Heading.ToString("R", CultureInfo.InvariantCulture.NumberFormat));
            writer.WriteStartElement("Points");
            if (_a != null)
            {
                _a.AppendXml(writer);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion

    }
}
