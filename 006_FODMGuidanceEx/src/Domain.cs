using System.IO;
using System.Xml;
using MapShots.COM.FODM;
using FODM.Guidance;
using FODM.Guidance.Boundaries;
using FODM.Guidance.Patterns;

namespace FODM.GuidanceEx
{
	public static class Domain
	{
		//
		// Summary:
		//     Imports the domain parameters from an XML file.
		//
		// Parameters:
		//   filename:
		//     The absolute path and file name of the XML file to be imported.
		//
		// Returns:
		//     True if the import operation completes successfully.
		public static bool ImportXmlFile(this fgDomain domain, string filename)
		{
			// Boundaries and patterns are cleared before the XML is read, so a missing file or
			// malformed XML leaves the domain empty rather than unchanged.
			fgBoundaries fgBoundaries = domain.Boundaries as fgBoundaries;
			if (fgBoundaries != null)
			{
				fgBoundaries.Clear();
			}
			fgPatterns fgPatterns = domain.Patterns as fgPatterns;
			if (fgPatterns != null)
			{
				fgPatterns.Clear();
			}
			using (StreamReader stream = new StreamReader(filename))
			{
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, external entities and DTDs referenced by the file are not
				// fetched.
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(stream);
				// The result is false only when Boundaries or Patterns is not the concrete
				// collection type.
				return Domain.ImportXmlNodeEx(domain, xmlDocument.DocumentElement);
			}
		}

		//
		// Summary:
		//     Imports the domain parameters from an XML string.
		//
		// Parameters:
		//   xml:
		//     The XML string to parse.
		//
		// Returns:
		//     True if the import operation completes successfully.
		public static bool ImportXmlEx(this fgDomain domain, string xml)
		{
			fgBoundaries fgBoundaries = domain.Boundaries as fgBoundaries;
			if (fgBoundaries != null)
			{
				fgBoundaries.Clear();
			}
			fgPatterns fgPatterns = domain.Patterns as fgPatterns;
			if (fgPatterns != null)
			{
				fgPatterns.Clear();
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(xml);
			return Domain.ImportXmlNodeEx(domain, xmlDocument.DocumentElement);
		}

		internal static bool ImportXmlNodeEx(this fgDomain domain, XmlNode doc)
		{
			fgBoundaries fgBoundaries = domain.Boundaries as fgBoundaries;
			fgPatterns fgPatterns = domain.Patterns as fgPatterns;
			// Both collections must be the concrete types; if either is not, nothing is imported
			// and false is returned.
			bool imported = (fgBoundaries != null && fgPatterns != null);
			if (imported)
			{
				// "//" searches the whole document, so the first Boundaries element at any depth
				// is used.
				XmlNode parentNode = doc.SelectSingleNode("//Boundaries");
				fgBoundaries.ImportXmlNode(parentNode);
				parentNode = doc.SelectSingleNode("//Patterns");
				if (parentNode != null)
				{
					Patterns.ImportXmlNodeEx(fgPatterns, parentNode);
				}
			}
			return imported;
		}
	}
}
