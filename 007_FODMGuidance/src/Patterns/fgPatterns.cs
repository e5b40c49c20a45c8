/*
 * Keeps the domain's patterns as a List of IfgPattern, with lookup by key, and links the list to
 * the XML document. Export writes a Patterns element and has each pattern write itself into it.
 * Import reads each Pattern element's type attribute, builds the matching subclass, lets that
 * object read its own fields and appends it. Entries already in the list are kept.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using FODM.Guidance.Patterns;
using System.Xml;

namespace FODM.Guidance.Patterns
{
    [Guid("a2be8257-9253-48a1-9ec4-910b8012dd30")]    
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FODM_Guidance.fgPatterns")]
    [ComDefaultInterface(typeof(_fgPatterns))]
    public class fgPatterns : List<IfgPattern>, _fgPatterns, IfgPatterns,IfgGuidanceXml
    {
        public fgPatterns() : base() { }
        #region IEnuerable Members
        public new IEnumerator GetEnumerator()
        {            
            return ((IEnumerable<IfgPattern>)this).GetEnumerator();                
        }
        #endregion
        #region IfgPatterns Members

        /// <summary>
        /// Scans in list order and returns the first pattern whose key matches without regard to
        /// case, or null. With keys "A1" and "a1", looking up "a1" returns the one stored first.
        /// </summary>
        public IfgPattern this[string key]
        {
            get
            {
                foreach (IfgPattern pattern in this)
                {
                    if (pattern.Key.Equals(key, StringComparison.OrdinalIgnoreCase))                    
                        return pattern;                    
                }
                return null;
            }
        }
        #endregion

        #region IfgGuidanceXml Members

        public void AppendXml( XmlWriter writer)
        {
            writer.WriteStartElement("Patterns");
            // The foreach casts each entry to fgPattern, so an entry that does not derive from
            // fgPattern throws InvalidCastException during export.
            foreach (fgPattern pattern in this)
            {
                pattern.AppendXml(writer);
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Appends to the current list without clearing it; fgDomain clears the list before calling
        /// this. Pattern elements without a type attribute are skipped.
        /// </summary>
        public void ImportXmlNode(XmlNode node)
        {
            XmlNodeList nodes = node.SelectNodes("Pattern");
            foreach (XmlNode pattern in nodes)
            {
                XmlNode typeAttribute = pattern.Attributes.GetNamedItem("type");
                if (typeAttribute != null)
                {
                    fgPattern importPattern = null;
                    // Enum.Parse is case-sensitive here and throws ArgumentException for an
                    // unknown name. fgDomain catches that and reports the import as failed.
                    fgPatternTypes patternType = (fgPatternTypes)Enum.Parse(typeof(fgPatternTypes), typeAttribute.Value);
                    switch (patternType)
                    {
                        case fgPatternTypes.AB :
                            importPattern = new fgABPattern();
                            break;
                        case fgPatternTypes.APlus:
                            importPattern = new fgAPlusPattern();
                            break;
                        case fgPatternTypes.Pivot :
                            importPattern = new fgPivotPattern();
                            break;
                        case fgPatternTypes.AdaptiveCurve:
                            // The curve constructor already sets AdaptiveCurve; the SetIsFixed
                            // call states the choice explicitly so it matches the attribute that
                            // was read.
                            importPattern = new fgCurvePattern();
                            ((fgCurvePattern)importPattern).SetIsFixed(false);
                            break;
                        case fgPatternTypes.FixedCurve:
                            importPattern = new fgCurvePattern();
                            ((fgCurvePattern)importPattern).SetIsFixed(true);
                            break;
                        case fgPatternTypes.Contour:
                            importPattern = new fgContourPattern();
                            break;      
                    }
                    // A type with no case in the switch leaves importPattern null, so that element
                    // is skipped.
                    if (importPattern != null)
                    {
                        // The pattern reads its own fields before it is added, so if reading
                        // throws, that pattern never joins the list.
                        importPattern.ImportXmlNode(pattern);
                        Add(importPattern);
                    }
                }        
            }
        }
        #endregion
    }
}
