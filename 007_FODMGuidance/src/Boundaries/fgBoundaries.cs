/*
 * Keeps a domain's boundaries as a List of IfgBoundary and exposes it to COM through _fgBoundaries
 * and IfgBoundaries. It implements IfgGuidanceXml so that fgDomain can call it with the pattern
 * collection when building and reading the Guidance document, where it stands for the Boundaries
 * element.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using FODM.Guidance.Boundaries;
using System.Xml;

namespace FODM.Guidance.Boundaries
{
    [Guid("863d2a12-6e50-4af7-9eb2-d7f901517d38")]    
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FODM_Guidance.fgBoundaries")]
    [ComDefaultInterface(typeof(_fgBoundaries))]
    public class fgBoundaries : List<IfgBoundary>,_fgBoundaries,IfgBoundaries,IfgGuidanceXml
    {
        public fgBoundaries() : base() { }
        #region IEnuerable Members
        /// <summary>
        /// Hides List.GetEnumerator to return the non-generic IEnumerator that the COM interfaces
        /// declare. The cast to IEnumerable&lt;IfgBoundary&gt; sends the call to the list's own
        /// enumerator; without it the call would come back to this method and recurse.
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            return ((IEnumerable<IfgBoundary>)this).GetEnumerator();
        }
        #endregion
        #region IfgGuidanceXml Members

        public void AppendXml(XmlWriter writer)
        {
            writer.WriteStartElement("Boundaries");
            writer.WriteEndElement();
        }
        public void ImportXmlNode(XmlNode node) { }
        #endregion
    }

}
