/*
 * Acts as the root guidance object that COM clients create. It owns one boundary collection and
 * one pattern collection, created once and never replaced. ExportXml builds a Guidance document
 * with Boundaries and then Patterns. ImportXml clears both collections, parses the text, and
 * passes the matching elements to each collection, returning false on any exception.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;
using FODM.Guidance.Boundaries;
using FODM.Guidance.Patterns;

namespace FODM.Guidance
{
    [Guid("71d437a9-f559-47e4-969c-453b5280c951")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("FODM_Guidance.fgDomainGuidance")]
    public class fgDomain : IfgDomain
    {
        private fgPatterns _patterns = new fgPatterns();
        private fgBoundaries _boundaries = new fgBoundaries();
        public fgDomain() { }
        #region IfgDomain Members

        public IfgPatterns Patterns
        {
            get
            {
                return _patterns;
            }
        }

        public IfgBoundaries Boundaries
        {
            get
            {
                return _boundaries;
            }
        }

        public string ExportXml()
        {
            StringBuilder xmlString = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            // Writing into a StringBuilder makes the XmlWriter declare UTF-16 encoding in the XML
            // declaration. Elements are indented by two spaces.
            XmlWriter writer = XmlTextWriter.Create(xmlString, settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("Guidance");
            _boundaries.AppendXml(writer);
            _patterns.AppendXml(writer);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Flushing and closing push any buffered output into the builder before ToString reads
            // it.
            writer.Flush();
            writer.Close();
            return xmlString.ToString();
        }

        public bool ImportXml(string xml)
        {
            // Both collections are cleared before parsing. If the import fails, they stay empty or
            // keep only the patterns added before the failure.
            _boundaries.Clear();
            _patterns.Clear();
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the parser does not fetch a DTD or external entities that the
                // text references.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                return ImportXmlNode(doc.DocumentElement);
                
            }
            catch (Exception ex) { return false; }
        }
        public bool ImportXmlNode(XmlNode doc)
        {
            try
            {
                // The "//" paths find the first Boundaries or Patterns element anywhere in the
                // document. If there is no Patterns element, the pattern import gets null and
                // throws, and the catch turns that into false.
                XmlNode patterns = doc.SelectSingleNode("//Boundaries");
                _boundaries.ImportXmlNode(patterns);
                patterns = doc.SelectSingleNode("//Patterns");
                _patterns.ImportXmlNode(patterns);
                return true;
            }
            catch (Exception ex) { return false; }
        }
        #endregion
    }
}
