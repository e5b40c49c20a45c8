/*
 * Forms the shared base of all guidance patterns: key, name, description, type, offset, width and
 * a property set created through COM. AppendXml opens a Pattern element, writes these fields and
 * leaves the element open. Each subclass then appends its own children and closes it.
 * ImportXmlNode reads the same fields back, leaving a field untouched when its element is absent,
 * and subclasses call it before reading their points.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using MapShots.COM.FODM;

namespace FODM.Guidance.Patterns
{
    public abstract class fgPattern : IfgPattern
    {
        private string _key = "";
        private string _name = "";
        private string _description = "";
        /// <summary>
        /// Every constructor of the concrete patterns assigns this right after base() runs, and
        /// export writes it as the type attribute.
        /// </summary>
        private fgPatternTypes _patternType;
        private double _offset;
        private double _width;
        private IfoProperties _properties;
        public fgPattern()
        {
            // Asks COM for the class registered under this ProgID. Type.GetTypeFromProgID returns
            // null when nothing is registered, which triggers the fallback below.
            Type foProperties = Type.GetTypeFromProgID("FODM.foProperties");
            // Without COM the class is the loaded one whose [ProgId] is "FODM.foProperties".
            if (foProperties == null)
                foProperties = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetExportedTypes())
                    .FirstOrDefault(t => t.GetCustomAttribute<ProgIdAttribute>() is ProgIdAttribute p && p.Value == "FODM.foProperties");
            // When neither lookup finds a type, CreateInstance gets null and throws
            // ArgumentNullException, so no pattern can be built at all without that class.
            _properties = (IfoProperties)Activator.CreateInstance(foProperties);
        }
        #region IfgPattern Members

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
        public fgPatternTypes PatternType
        {
            get
            {
                return _patternType;
            }
            set
            {
                _patternType = value;
            }
        }

        public double Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }

        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
        public IfoProperties Properties
        {
            get
            {
                return _properties;
            }
        }

        /// <summary>
        /// Looks up each shared field by its child element name. Offset and Width are parsed with
        /// the invariant culture, so text that is not a number throws FormatException out to the
        /// caller.
        /// </summary>
        public virtual void ImportXmlNode(XmlNode node) 
        {
            XmlNode childNode = node.SelectSingleNode("Key");
            if (childNode != null)
            {
                Key = childNode.InnerText;
            }
            childNode = node.SelectSingleNode("Name");
            if (childNode != null)
            {
                Name = childNode.InnerText;
            }
            childNode = node.SelectSingleNode("Description");
            if (childNode != null)
            {
                Description = childNode.InnerText;
            }
            childNode = node.SelectSingleNode("Offset");
            if (childNode != null)
            {
                Offset = double.Parse(childNode.InnerText, CultureInfo.InvariantCulture.NumberFormat);
            }            
            childNode = node.SelectSingleNode("Width");
            if (childNode != null)
            {
                Width = double.Parse(childNode.InnerText, CultureInfo.InvariantCulture.NumberFormat);
            }            
            // Each Property element needs a non-empty Key to be used; a missing Name or Value
            // becomes an empty string. The loop reuses childNode, which is safe because the
            // Properties node is no longer needed once its Property list has been taken.
            childNode = node.SelectSingleNode("Properties");
            if (childNode != null)
            {
                XmlNodeList nodes = childNode.SelectNodes("Property");
                foreach (XmlNode propertyNode in nodes)
                {
                    childNode = propertyNode.SelectSingleNode("Key");
                    if (childNode != null)
                    {
                        string key = childNode.InnerText ;
                        if (key.Length > 0)
                        {
                            childNode = propertyNode.SelectSingleNode("Name");
                            string name = "";
                            if (childNode != null)
                            {
                                name = childNode.InnerText;
                            }
                            string value = "";
                            childNode = propertyNode.SelectSingleNode("Value");
                            if (childNode != null)
                            {
                                value = childNode.InnerText;
                            }
                            // Adds each property to the existing set; this method never clears the
                            // set first.
                            _properties.Create(key, name, value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the opening tag and the shared children but leaves Pattern open. A subclass must
        /// end with an extra WriteEndElement, or the writer's nesting goes wrong.
        /// </summary>
        public virtual void AppendXml(XmlWriter writer) 
        {
            writer.WriteStartElement("Pattern");
            // Writes the enum member name, for example "AB". fgPatterns parses it with Enum.Parse
            // on import.
            writer.WriteAttributeString("type", PatternType.ToString());
            writer.WriteElementString("Key", Key);
            writer.WriteElementString("Name", Name);
            writer.WriteElementString("Description", Description);
            // The "R" format keeps full precision, so a value such as 0.1 is written as "0.1" and
            // parses back to the same double.
            writer.WriteElementString("Offset", Offset.ToString("R", CultureInfo.InvariantCulture.NumberFormat));
            writer.WriteElementString("Width", Width.ToString("R", CultureInfo.InvariantCulture.NumberFormat));
            writer.WriteStartElement("Properties");
            foreach (IfoObject propObj in _properties)
            {
                // Each property's own ExportXML text is written raw, without escaping, inside the
                // Properties element.
                writer.WriteRaw(propObj.ExportXML(""));
            }
            writer.WriteEndElement();
        }
        #endregion

    }
}
