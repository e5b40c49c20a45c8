/*
 * Holds the tab icon font's family name and its font file name.
 */
namespace Mitevex.Core
{
	public class TabsFontIcons
	{
		public static string FontName = "tabs-header-icons";
		public static string FontFileName = "tabs-header-icons.ttf";
	}
}
