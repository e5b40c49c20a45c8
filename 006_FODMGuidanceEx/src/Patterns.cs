using System;
using System.Xml;
using FODM.Guidance.Patterns;

namespace FODM.GuidanceEx
{
	internal static class Pattern
	{
		public static void ImportXmlNodeEx(this fgPattern pattern, XmlNode parentNode)
		{
			pattern.ImportXmlNode(parentNode);
			XmlNode xmlNode = parentNode.SelectSingleNode("Properties");
			bool flag = xmlNode != null;
			if (flag)
			{
				// A Property with no Key or Value element gets an empty string for it, so several
				// keyless entries all update the same empty-key property.
				XmlNodeList xmlNodeList = xmlNode.SelectNodes("Property");
				foreach (XmlNode xmlNode2 in xmlNodeList)
				{
					string text = string.Empty;
					string text2 = string.Empty;
					XmlNode xmlNode3 = xmlNode2.SelectSingleNode("Key");
					bool flag2 = xmlNode3 != null;
					if (flag2)
					{
						text = xmlNode3.InnerText;
					}
					XmlNode xmlNode4 = xmlNode2.SelectSingleNode("Value");
					bool flag3 = xmlNode4 != null;
					if (flag3)
					{
						text2 = xmlNode4.InnerText;
					}
					Properties.Assign(pattern.Properties, text, text2);
				}
			}
		}
	}
	public static class Patterns
	{
		public static void ImportXmlNodeEx(this fgPatterns patterns, XmlNode node)
		{
			XmlNodeList xmlNodeList = node.SelectNodes("Pattern");
			// Imported patterns are appended, so existing patterns are kept unless the caller
			// cleared them first.
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				XmlNode namedItem = xmlNode.Attributes.GetNamedItem("type");
				bool flag = namedItem != null;
				if (flag)
				{
					fgPattern fgPattern = null;
					// An unknown type name makes Enum.Parse throw, which stops the import partway;
					// a known type not in the switch is skipped.
					fgPatternTypes fgPatternTypes = (fgPatternTypes)Enum.Parse(typeof(fgPatternTypes), namedItem.Value);
					switch (fgPatternTypes)
					{
					case fgPatternTypes.AB:
						fgPattern = new fgABPattern();
						break;
					case fgPatternTypes.APlus:
						fgPattern = new fgAPlusPattern();
						break;
					case fgPatternTypes.Pivot:
						fgPattern = new fgPivotPattern();
						break;
					case fgPatternTypes.FixedCurve:
						fgPattern = new fgCurvePattern();
						((fgCurvePattern)fgPattern).SetIsFixed(true);
						break;
					case fgPatternTypes.AdaptiveCurve:
						fgPattern = new fgCurvePattern();
						((fgCurvePattern)fgPattern).SetIsFixed(false);
						break;
					}
					bool flag2 = fgPattern != null;
					if (flag2)
					{
						fgPattern.ImportXmlNodeEx(xmlNode);
						patterns.Add(fgPattern);
					}
				}
			}
		}
	}
}
