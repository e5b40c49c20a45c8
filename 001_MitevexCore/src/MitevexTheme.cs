/*
 * Holds the dark theme as one shared object. The constructor is private, so Current is the only
 * instance, and it sets the label and button fonts on the BaseTheme defaults. The colours are
 * public, writable fields, so a change made through Current is seen by every reader.
 */
using Xamarin.Forms;

namespace Mitevex.Core
{
	/// <summary>
	/// The dark theme.
	/// </summary>
	public class MitevexTheme : BaseTheme
	{
		/// <summary>
		/// The static initializer runs before Current is first read, so the font defaults are
		/// always set by then.
		/// </summary>
		private static readonly MitevexTheme current = new MitevexTheme ();

		public static MitevexTheme Current { get { return current; } }

		public Color AgriPageBackgroundColor = Color.FromHex ("#1E2A33");
		public Color AgriCharcoalColor = Color.FromHex ("#333F48");
		public Color AgriDarkBlueColor = Color.FromHex ("#0B3954");
		public Color AgriLightBlueColor = Color.FromHex ("#3D85C6");
		public Color AgriSuperLightBlueColor = Color.FromHex ("#6FB1E7");
		public Color BrimetoBlue = Color.FromHex ("#005DAA");
		public Color BrimetoBlue3 = Color.FromHex ("#0079C1");
		public Color BrimetoBlueMild = Color.FromHex ("#4D8DC4");
		public Color PopupWhite = Color.FromHex ("#FFFFFF");
		public Color TextBlack = Color.FromHex ("#000000");
		public Color ListTitle = Color.FromHex ("#8A969E");

		/// <summary>
		/// One colour for each area of the app, such as seeding, fertility, crop protection and
		/// harvest, plus the fleet button.
		/// </summary>
		public Color AgriSeedingColor = Color.FromHex ("#7CB342");
		public Color AgriFertilityColor = Color.FromHex ("#F9A825");
		public Color AgriCropProtectionColor = Color.FromHex ("#E53935");
		public Color AgriScoutColor = Color.FromHex ("#8E24AA");
		public Color AgriIrrigationColor = Color.FromHex ("#039BE5");
		public Color AgriHarvestColor = Color.FromHex ("#FB8C00");
		public Color AgriOtherExpenseColor = Color.FromHex ("#6D4C41");
		public Color AgriWeatherColor = Color.FromHex ("#00ACC1");
		public Color AgriSoilSamplingColor = Color.FromHex ("#795548");
		public Color FleetButtonColor = Color.FromHex ("#43A047");

		private MitevexTheme ()
		{
			DefaultFontForLabel = "OpenSans-Regular";
			DefaultBoldFontForLabel = "OpenSans-Bold";
			DefaultFontForButton = "OpenSans-Regular";
			DefaultBoldFontForButton = "OpenSans-Bold";
		}
	}
}
