/*
 * Holds a curved guidance line as an ordered list of points that can be marked fixed or adaptive.
 * The marking is stored only in PatternType, which fgPattern writes as the type attribute and
 * fgPatterns reads back to choose the flag. The points are kept, exported and imported the same
 * way as in the contour pattern.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;
using System.Xml;

namespace FODM.Guidance.Patterns
{
    [Guid("2F8388D3-FE36-4dfe-B6C1-2B685709855E")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgCurvePattern")]
    public class fgCurvePattern : fgPattern,IfgCurvePattern
    {
        List<IfgVertex> _points = new List<IfgVertex>();
        public fgCurvePattern() : base() 
        {
            this.PatternType = fgPatternTypes.AdaptiveCurve;
        }
        #region IfgPattern Members
        public void AddPoint(double Lon, double Lat) { AddPoint(new fgVertex(Lon,Lat)); }
        public void AddPoint(IfgVertex pnt) { _points.Add(pnt); }
        #endregion

        #region IfgCurvePattern Members

        /// <summary>
        /// Switches the pattern between the two curve kinds. Export writes this type name, and
        /// fgPatterns.ImportXmlNode uses it to call this method again with the matching value.
        /// </summary>
        public void SetIsFixed(bool bIsFixed)
        {
            if (bIsFixed)
                PatternType = fgPatternTypes.FixedCurve;
            else
                PatternType = fgPatternTypes.AdaptiveCurve;
        }

        public IEnumerator GetEnumerator()
        {
            return (_points.GetEnumerator());
        }

        public int Count
        {
            get { return _points.Count; }
        }

        /// <summary>
        /// Out-of-range indexes give null instead of an exception.
        /// </summary>
        public IfgVertex this[int index]
        {
            get
            {
                if (index < 0 || index >= _points.Count) return null;
                return _points[index];
            }
        }

        #endregion

        #region IfgPattern Import,Export XML
        /// <summary>
        /// Does not change PatternType, because the fixed or adaptive choice is set before this
        /// call by the code that created the object. The point list is cleared first, so import
        /// replaces it.
        /// </summary>
        public override void ImportXmlNode(XmlNode node)
        {
            _points.Clear();
            base.ImportXmlNode(node);
            XmlNodeList points = node.SelectNodes("Points/Point");
            foreach (XmlNode pointNode in points)
            {
                fgVertex point = new fgVertex();
                point.ImportXmlNode(pointNode);
                _points.Add(point);
            }
        }
        /// <summary>
        /// Every stored point must be an fgVertex, or the foreach cast throws. The second
        /// WriteEndElement closes Pattern.
        /// </summary>
        public override void AppendXml(XmlWriter writer)
        {
            base.AppendXml(writer);
            writer.WriteStartElement("Points");
            foreach (fgVertex point in _points)
            {
                point.AppendXml(writer);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion
    }
}
