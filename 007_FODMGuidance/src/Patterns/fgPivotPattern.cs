/*
 * Holds a pivot pattern as a center point and a second point B. The type is set to Pivot at
 * construction. Export writes the shared fields, then a Points element holding the center and then
 * B. Import reads the first Point element as the center and the second as B.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

namespace FODM.Guidance.Patterns
{
    [Guid("ED73D381-966A-40f7-93DE-5873C0E4E3B9")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgPivotPattern")]
    public class fgPivotPattern : fgPattern, IfgPivotPattern
    {
        private fgVertex _center;
        private fgVertex _b;

        public fgPivotPattern() : base() 
        {
            PatternType = fgPatternTypes.Pivot;
        }

        public fgPivotPattern(IfgVertex center, IfgVertex b) : base() 
        {
            PatternType = fgPatternTypes.Pivot;
            Set(center, b);
        }

        /// <summary>
        /// The center and B coordinates each become a new fgVertex, with longitude as X and
        /// latitude as Y.
        /// </summary>
        public fgPivotPattern(double centerLon, double centerLat, double bLon, double bLat)
            : base()
        {
            PatternType = fgPatternTypes.Pivot;
            Set(centerLon, centerLat, bLon, bLat);
        }


        #region IfgPivotPattern Members

        public void Set(double centerLon, double centerLat, double bLon, double bLat)
        {
            Set(new fgVertex(centerLon, centerLat), new fgVertex(bLon, bLat));
        }

        /// <summary>
        /// Both arguments are cast to fgVertex, so another IfgVertex implementation throws
        /// InvalidCastException. Null is accepted.
        /// </summary>
        public void Set(IfgVertex center, IfgVertex b)
        {
            _center = (fgVertex)center;
            _b = (fgVertex)b;
        }

        public IfgVertex Center
        {
            get
            {
                return _center;
            }
            set
            {
                _center = (fgVertex)value;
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
        /// B is read only inside the center branch, mirroring export. A lone Point sets only the
        /// center, and no Point leaves both values as they were.
        /// </summary>
        public override void ImportXmlNode(XmlNode node)
        {            
           base.ImportXmlNode(node);
            XmlNodeList points = node.SelectNodes("Points/Point");
            if (points.Count > 0)
            {
                fgVertex point = new fgVertex();
                point.ImportXmlNode(points.Item(0));
                _center = point;
                if (points.Count > 1)
                {
                    fgVertex point2 = new fgVertex();
                    point2.ImportXmlNode(points.Item(1));
                    _b = point2;
                }
            }
        }
        /// <summary>
        /// B is written only after the center, so import never mistakes it for the center. The
        /// final WriteEndElement closes the Pattern element opened by fgPattern.AppendXml.
        /// </summary>
        public override void AppendXml(XmlWriter writer)
        {
            base.AppendXml(writer);
            writer.WriteStartElement("Points");
            if (_center != null)
            {
                _center.AppendXml(writer);
                if (_b != null)
                {
                    _b.AppendXml(writer);
                }
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion

    }
}
