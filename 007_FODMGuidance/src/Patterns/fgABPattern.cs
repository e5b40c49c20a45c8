/*
 * Holds a guidance line given by two points, A and B. The constructors fix the type to AB, and the
 * points can then be set together or one at a time. On export, the shared pattern fields written
 * by fgPattern are followed by a Points element holding A and then B. On import, the first and
 * second Point elements become A and B in that order.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace FODM.Guidance.Patterns
{
        [Guid("9667eb91-f361-4d62-841e-a03bc9bbaf64")]
        [ClassInterface(ClassInterfaceType.AutoDispatch)]
        [ProgId("FODM_Guidance.fgABPattern")]
    public class fgABPattern : fgPattern, IfgABPattern
    {
        private fgVertex _a;
        private fgVertex _b;

        public fgABPattern() : base() 
        {
            PatternType = fgPatternTypes.AB;
        }

        /// <summary>
        /// SetAB casts both arguments to fgVertex, so any other IfgVertex implementation throws
        /// InvalidCastException here.
        /// </summary>
        public fgABPattern(IfgVertex a, IfgVertex b) : base() 
        {
            PatternType = fgPatternTypes.AB;
            SetAB(a, b);
        }

        public fgABPattern(double aLon, double aLat, double bLon, double bLat) : base()
        {
            PatternType = fgPatternTypes.AB;
            SetAB(aLon, aLat, bLon, bLat);
        }

        #region IfgABPattern Members

        public void SetAB(double aLon, double aLat, double bLon, double bLat)
        {            
             SetAB(new fgVertex(aLon,aLat), new fgVertex(bLon,bLat));
        }

        /// <summary>
        /// Stores the points as fgVertex because export calls fgVertex.AppendXml on them. Null
        /// passes the cast and simply leaves that point unset.
        /// </summary>
        public void SetAB(IfgVertex a, IfgVertex b)
        {
            _a = (fgVertex)a;
            _b = (fgVertex)b;
        }

        public IfgVertex A
        {
            get
            {
                return _a;
            }
            set
            {
                _a = (fgVertex)value;
            }
        }

        public IfgVertex B
        {
            get
            {
                return _b;
            }
            set
            {
                _b = (fgVertex)value;
            }
        }

        #endregion
        #region IfgPattern Import,Export XML
        /// <summary>
        /// Reads the shared fields first and then the Point elements. A missing second Point leaves
        /// B as it was, and any third or later Point is ignored.
        /// </summary>
        public override void ImportXmlNode(XmlNode node)
        {
            base.ImportXmlNode(node);
            XmlNodeList points = node.SelectNodes("Points/Point");
            if (points.Count > 0)
            {
                fgVertex point = new fgVertex();
                point.ImportXmlNode(points.Item(0));
                A = point;
            }
            if (points.Count > 1)
            {
                fgVertex point2 = new fgVertex();
                point2.ImportXmlNode(points.Item(1));
                B = point2;
            }
        }
        /// <summary>
        /// fgPattern.AppendXml leaves the Pattern element open, so the second WriteEndElement here
        /// closes it. B is written only when A exists, because import treats the first Point as A
        /// and would otherwise read B into A.
        /// </summary>
        public override void AppendXml(XmlWriter writer)
        {
            base.AppendXml(writer);
            writer.WriteStartElement("Points");
            if (_a != null) {
            _a.AppendXml(writer);
            if (_b != null) {
            _b.AppendXml(writer);}
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion
    }
}
