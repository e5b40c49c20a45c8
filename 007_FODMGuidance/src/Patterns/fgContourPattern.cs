/*
 * Holds a contour pattern as an ordered list of points. AddPoint appends to the list, and the
 * count, enumerator and indexer read from it. Export writes the shared pattern fields followed by
 * every point in order, and import rebuilds the list from the Point elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace FODM.Guidance.Patterns
{
    [Guid("FDB615F7-8FE9-4b43-BFA2-7836B12B1002")]    
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgContourPattern")]
    public class fgContourPattern : fgPattern, IfgContourPattern
    {
        List<IfgVertex> _points = new List<IfgVertex>();
        public fgContourPattern() : base() 
        {
            this.PatternType =fgPatternTypes.Contour;
        }
        #region IfgPattern Members
        public void AddPoint(double Lon, double Lat) { AddPoint(new fgVertex(Lon,Lat)); }
        /// <summary>
        /// Accepts any IfgVertex, but AppendXml loops over the points as fgVertex, so other
        /// implementations throw InvalidCastException on export.
        /// </summary>
        public void AddPoint(IfgVertex pnt) { _points.Add(pnt); }
        #endregion

        #region IfgContourPattern Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return (_points.GetEnumerator());
        }

        public int Count
        {
            get { return _points.Count; }
        }

        /// <summary>
        /// Returns null when the index is out of range instead of throwing. For a list of 3 points,
        /// indexes -1 and 3 both give null.
        /// </summary>
        public IfgVertex this[int index]
        {
            get {
                if (index < 0 || index >= _points.Count) return null;
                return _points[index]; }
        }
        #endregion

        #region IfgPattern Import,Export XML
        /// <summary>
        /// Clears the points before reading, so importing replaces the previous list. Every Point
        /// element is appended in document order.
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
        /// The outer WriteEndElement closes the Pattern element opened by fgPattern.AppendXml.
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
