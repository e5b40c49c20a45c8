/*
 * Builds guidance patterns from XML. Each Pattern child with a type attribute gets a concrete
 * pattern object chosen by its parsed type. The library's own import then fills that object from
 * the node, key/value pairs from a Properties child are applied, and the pattern is added to the
 * collection. Both curve types share one class and differ only in the fixed flag.
 */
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
			XmlNode propertiesNode = parentNode.SelectSingleNode("Properties");
			if (propertiesNode != null)
			{
				XmlNodeList propertyNodes = propertiesNode.SelectNodes("Property");
				foreach (XmlNode propertyNode in propertyNodes)
				{
					// A Property element missing its Key or Value child uses the empty string for
					// that part.
					string key = string.Empty;
					string value = string.Empty;
					XmlNode keyNode = propertyNode.SelectSingleNode("Key");
					if (keyNode != null)
					{
						key = keyNode.InnerText;
					}
					XmlNode valueNode = propertyNode.SelectSingleNode("Value");
					if (valueNode != null)
					{
						value = valueNode.InnerText;
					}
					// An existing key is overwritten, so a repeated Key keeps the last Value.
					Properties.Assign(pattern.Properties, key, value);
				}
			}
		}
	}
	public static class Patterns
	{
		public static void ImportXmlNodeEx(this fgPatterns patterns, XmlNode node)
		{
			XmlNodeList patternNodes = node.SelectNodes("Pattern");
			foreach (XmlNode patternNode in patternNodes)
			{
				XmlNode typeAttribute = patternNode.Attributes.GetNamedItem("type");
				if (typeAttribute != null)
				{
					fgPattern fgPattern = null;
					// A type value that parses to no enum member throws here and stops the import
					// of the remaining patterns.
					fgPatternTypes fgPatternTypes = (fgPatternTypes)Enum.Parse(typeof(fgPatternTypes), typeAttribute.Value);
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
					// Enum values the switch does not list leave this null, so that node is
					// skipped.
					if (fgPattern != null)
					{
						fgPattern.ImportXmlNodeEx(patternNode);
						patterns.Add(fgPattern);
					}
				}
			}
		}
	}
}
