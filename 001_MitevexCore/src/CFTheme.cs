/*
 * Holds the one light theme instance: its colour palette as public fields, and the font names it
 * gives to the BaseTheme label and button properties.
 */
using Xamarin.Forms;

namespace Mitevex.Core
{
	/// <summary>
	/// The light theme.
	/// </summary>
	public class CFTheme : BaseTheme
	{
		/// <summary>
		/// Built once, when the class is first used. The private constructor keeps it the only
		/// instance, so every reader of Current gets the same colours and fonts.
		/// </summary>
		private static readonly CFTheme current = new CFTheme ();

		public static CFTheme Current { get { return current; } }

		public Color BrimetoBlue = Color.FromHex ("#005DAA");
		public Color BrimetoBlue3 = Color.FromHex ("#0079C1");
		public Color BrimetoBlueLight = Color.FromHex ("#5FA8DC");
		public Color BrimetoBlueMild = Color.FromHex ("#4D8DC4");
		public Color BrimetoWhite = Color.FromHex ("#FFFFFF");
		public Color BrimetoGray = Color.FromHex ("#333333");
		public Color BrimetoGray1 = Color.FromHex ("#E5E5E5");
		public Color BrimetoGray2 = Color.FromHex ("#CCCCCC");
		public Color BrimetoGray5 = Color.FromHex ("#D9D9D9");
		public Color BrimetoGray7 = Color.FromHex ("#777777");
		public Color BrimetoGrayLight = Color.FromHex ("#F4F4F4");
		public Color BrimetoGreen = Color.FromHex ("#43A047");
		public Color BrimetoRed = Color.FromHex ("#D32F2F");
		public Color BrimetoYellow = Color.FromHex ("#FBC02D");

		/// <summary>
		/// Fills the BaseTheme font slots; labels and buttons share the same regular and bold font
		/// names.
		/// </summary>
		private CFTheme ()
		{
			DefaultFontForLabel = "OpenSans-Regular";
			DefaultBoldFontForLabel = "OpenSans-Bold";
			DefaultFontForButton = "OpenSans-Regular";
			DefaultBoldFontForButton = "OpenSans-Bold";
		}
	}
}
