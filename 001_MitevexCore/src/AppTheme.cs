/*
 * Holds the app's current colours, logo names and fonts in one eagerly created shared instance. On
 * creation it loads the account's settings when a database instance exists, otherwise uses
 * GetDefaultTheme, and passes the resulting ApplicationTheme to SetTheme. SetTheme picks one of
 * two palette objects. Only when that choice changes does InitColors copy the palette's values
 * into the public fields. Once per palette object, it also publishes a subset of them into that
 * object's Resources under fixed keys. Callers read the fields directly, so a value cached
 * elsewhere must be read again after a theme switch.
 */
using Mitevex.Core.DataModel;
using Xamarin.Forms;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core
{
	public class AppTheme
	{
		/// <summary>
		/// Built by the static field initializer, so the constructor, and with it the settings
		/// lookup, runs once, no later than the first read of Instance, which always returns this
		/// object.
		/// </summary>
		private static AppTheme _instance = new AppTheme();

		/// <summary>
		/// Starts null, so the constructor's SetTheme call finds it different from any non-null
		/// palette and runs InitColors.
		/// </summary>
		private BaseTheme theme = null;

		/// <summary>
		/// Plain public fields without change notification. Those that InitColors assigns are
		/// overwritten in place when the palette changes, so a control that copied a value earlier
		/// keeps the old colour until it reads the field again.
		/// </summary>
		public Color NavigationBarBackgroundColor;
		public Color NavigationBarTextColor;
		public Color NavigationBarIconTextColor;
		public Color PageBackgroundColor;
		public Color PageTextColor;

		public Color LoginViewBackgroundColor;
		public Color LoginViewTextColor;
		public Color LoginTextBackgroundColor;
		public Color LoginButtonTextColor;
		public Color LoginButtonBackgroundColor;

		public Color PopupWindowBackgroundColor;
		public Color PopupWindowTextColor;
		public Color PopupWindowTitleBackgroundColor;
		public Color PopupWindowTitleTextColor;
		public Color PopupWindowBorderColor;
		public Color CollectionBackgroundColor;
		public Color CollectionTileBackgroundColor;
		public Color CollectionTileTextColor;
		public Color CollectionTileBorderColor;
		public Color FarmHeaderBackgroundColor;
		public Color FarmHeaderBorderColor;
		public Color FarmHeaderTitleTextColor;
		public Color FarmHeaderSubTitleTextColor;
		public Color FarmHeaderThirdRowTextColor;
		public Color ListPageBackgroundColor;
		public Color ListViewBackgroundColor;
		public Color ListViewSeparatorColor;
		public Color ListHeaderBackgroundColor;
		public Color ListHeaderTextColor;
		public Color ListItemBackgroundColor;
		public Color ListItemSelectedBackgroundColor;
		public Color ListItemTitleTextColor;
		public Color ListItemSubTitleTextColor;
		public Color ListItemThirdRowTextColor;

		public Color FilterBackgroundColor;
		public Color FilterTextColor;
		public Color FormTileBackgroundColor;
		public Color FormTileTitleColor;
		public Color FormTileInputColor;
		public Color FormTileBorderColor;

		public Color AccordionBackgroundColor;
		public Color AccordionTitleBackgroundColor;
		public Color AccordionTitleTextColor;
		public Color AccordionIconColor;
		public Color AccordionContentBackgroundColor;
		public Color AccordionContentTitleTextColor;
		public Color AccordionContentSubTitleTextColor;
		public Color AccordionContentThirdRowTextColor;
		public Color AccordionTitleSeparatorColor;
		public Color AccordionSeparatorColor;

		public Color TabBarBackgroundColor;
		public Color TabBarTextColor;

		public Color SelectedTabBottomBarColor;

		public Color RadioButtonFillColor;

		public Color ButtonTextColor;

		public Color SearchBackgroundColor;
		public Color SearchTextColor;

		public Color AgriSeedingColor;
		public Color AgriFertilityColor;
		public Color AgriCropProtectionColor;
		public Color AgriScoutColor;
		public Color AgriIrrigationColor;
		public Color AgriHarvestColor;
		public Color AgriOtherExpenseColor;
		public Color AgriWeatherColor;
		public Color AgriSoilSamplingColor;

		/// <summary>
		/// Named basic colours whose shade depends on the palette. The dark branch uses Color.Lime,
		/// Color.Red and Color.Yellow but takes Blue and Gray from the palette; the light branch
		/// takes all but Black and White from the palette.
		/// </summary>
		public Color Green;
		public Color Red;
		public Color Yellow;
		public Color Gray;
		public Color Blue;
		public Color Black;
		public Color White;

		public Color FleetButtonColor;

		/// <summary>
		/// Copied from the selected BaseTheme at the end of InitColors, in a step both palettes
		/// share.
		/// </summary>
		public string DefaultFontForLabel;
		public string DefaultBoldFontForLabel;
		public string DefaultFontForButton;
		public string DefaultBoldFontForButton;

		/// <summary>
		/// Image resource names set per palette; the two palettes differ only in TitleBarLogoName.
		/// </summary>
		public string Login_TopLogoResourceName;
		public string Login_BottomLogoResourceName;
		public string TitleBarLogoName;

		public static AppTheme Instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// The palette object in use; SetTheme compares it by reference to decide whether
		/// InitColors must run.
		/// </summary>
		public BaseTheme Theme { get { return theme; } }

		/// <summary>
		/// Starts from DarkTheme, then either loads the account's settings or, with no database
		/// instance, uses GetDefaultTheme; whatever ApplicationTheme holds afterwards selects the
		/// palette.
		/// </summary>
		private AppTheme()
		{
			AccountSettingsViewModel accountSetting = new AccountSettingsViewModel();
			// Preset so that the dark theme remains in effect if the settings load leaves
			// ApplicationTheme untouched.
			accountSetting.ApplicationTheme = (int)AppThemes.DarkTheme;
			// The settings lookup is attempted only when Database.Instance exists; otherwise the
			// default theme is used without touching storage.
			if (Database.Instance != null)
				accountSetting.GetAllSettings(ViewModelBag.AccountId);
			else
				accountSetting.ApplicationTheme = (int)GetDefaultTheme;

			// The stored int is cast back to AppThemes. A value that matches no member other than
			// LightTheme still selects MitevexTheme through SetTheme's else branch.
			SetTheme((AppThemes)accountSetting.ApplicationTheme);
		}

		/// <summary>
		/// Returns DarkTheme; the constructor uses it when there is no database instance.
		/// </summary>
		public static AppThemes GetDefaultTheme
		{
			get
			{
				return (AppThemes)AppThemes.DarkTheme;
			}
		}

		/// <summary>
		/// LightTheme maps to CFTheme. Every other value maps to MitevexTheme.
		/// </summary>
		public void SetTheme(AppThemes newTheme)
		{
			// Kept to detect a real change. Calling SetTheme twice with values mapping to the same
			// palette, for example DarkTheme twice, leaves every field as it was.
			BaseTheme oldTheme = theme;

			if (newTheme == AppThemes.LightTheme)
				theme = CFTheme.Current;
			else
				theme = MitevexTheme.Current;

			if (oldTheme != theme)
				InitColors();
		}

		/// <summary>
		/// Fills the public fields in one of two branches chosen by the palette's runtime type,
		/// then copies the fonts. On a palette object's first visit, it also writes selected
		/// colours into that object's Resources. Both branches assign the same set of fields, so
		/// none of those keeps a value from the previous palette after a switch.
		/// </summary>
		private void InitColors()
		{
			if (theme is MitevexTheme)
			{
				NavigationBarBackgroundColor = MitevexTheme.Current.AgriPageBackgroundColor;
				NavigationBarTextColor = MitevexTheme.Current.BrimetoBlue;
				// Must follow the NavigationBarTextColor assignment so it copies the new value,
				// not the previous palette's; the light branch keeps the same order.
				NavigationBarIconTextColor = NavigationBarTextColor;

				PageBackgroundColor = MitevexTheme.Current.TextBlack;
				PageTextColor = MitevexTheme.Current.PopupWhite;

				LoginViewBackgroundColor = MitevexTheme.Current.BrimetoBlue;
				LoginViewTextColor = MitevexTheme.Current.PopupWhite;
				LoginTextBackgroundColor = MitevexTheme.Current.BrimetoBlueMild;
				LoginButtonBackgroundColor = MitevexTheme.Current.BrimetoBlue3;
				Login_TopLogoResourceName = "brimeto logo.png";
				Login_BottomLogoResourceName = "ag business solutions.png";
				TitleBarLogoName = "logo_3x.png";
				LoginButtonTextColor = MitevexTheme.Current.PopupWhite;

				CollectionBackgroundColor = MitevexTheme.Current.AgriCharcoalColor; ;
				CollectionTileBackgroundColor = MitevexTheme.Current.AgriLightBlueColor;
				CollectionTileTextColor = MitevexTheme.Current.PopupWhite;
				CollectionTileBorderColor = MitevexTheme.Current.AgriCharcoalColor;

				FarmHeaderBackgroundColor = MitevexTheme.Current.AgriDarkBlueColor;
				FarmHeaderBorderColor = Color.Transparent;
				FarmHeaderTitleTextColor = MitevexTheme.Current.PopupWhite;
				FarmHeaderSubTitleTextColor = MitevexTheme.Current.PopupWhite;
				FarmHeaderThirdRowTextColor = MitevexTheme.Current.PopupWhite;

				ListPageBackgroundColor = MitevexTheme.Current.AgriPageBackgroundColor;
				ListViewBackgroundColor = MitevexTheme.Current.AgriCharcoalColor;
				ListItemBackgroundColor = MitevexTheme.Current.PopupWhite;
				ListItemSelectedBackgroundColor = MitevexTheme.Current.AgriLightBlueColor;
				ListItemTitleTextColor = MitevexTheme.Current.TextBlack;
				ListItemSubTitleTextColor = MitevexTheme.Current.TextBlack;
				ListViewSeparatorColor = MitevexTheme.Current.ListTitle;

				FormTileBackgroundColor = MitevexTheme.Current.AgriDarkBlueColor;
				FormTileTitleColor = MitevexTheme.Current.PopupWhite;
				FormTileInputColor = MitevexTheme.Current.PopupWhite;
				FormTileBorderColor = MitevexTheme.Current.AgriCharcoalColor;

				FilterTextColor = MitevexTheme.Current.PopupWhite;
				FilterBackgroundColor = MitevexTheme.Current.AgriCharcoalColor;
				ButtonTextColor = MitevexTheme.Current.PopupWhite;

				AccordionBackgroundColor = MitevexTheme.Current.PopupWhite;
				AccordionTitleBackgroundColor = MitevexTheme.Current.AgriDarkBlueColor;
				AccordionTitleTextColor = MitevexTheme.Current.PopupWhite;
				AccordionContentBackgroundColor = MitevexTheme.Current.PopupWhite;
				AccordionContentTitleTextColor = MitevexTheme.Current.TextBlack;
				AccordionContentSubTitleTextColor = MitevexTheme.Current.TextBlack;
				AccordionContentThirdRowTextColor = MitevexTheme.Current.TextBlack;
				AccordionSeparatorColor = MitevexTheme.Current.AgriCharcoalColor;
				AccordionTitleSeparatorColor = MitevexTheme.Current.AgriCharcoalColor;
				// Half-transparent white: MultiplyAlpha(0.5) scales the alpha channel, so an
				// opaque colour with alpha 1 ends up with alpha 0.5.
				AccordionIconColor = (MitevexTheme.Current.PopupWhite).MultiplyAlpha(0.5);

				TabBarBackgroundColor = MitevexTheme.Current.AgriSuperLightBlueColor;
				TabBarTextColor = MitevexTheme.Current.PopupWhite;

				ListHeaderTextColor = MitevexTheme.Current.PopupWhite;
				ListHeaderBackgroundColor = MitevexTheme.Current.AgriDarkBlueColor;
				SelectedTabBottomBarColor = MitevexTheme.Current.AgriSuperLightBlueColor;
				RadioButtonFillColor = MitevexTheme.Current.AgriSuperLightBlueColor;

				SearchBackgroundColor = MitevexTheme.Current.PopupWhite;
				SearchTextColor = MitevexTheme.Current.AgriSuperLightBlueColor;

				AgriSeedingColor = MitevexTheme.Current.AgriSeedingColor;
				AgriFertilityColor = MitevexTheme.Current.AgriFertilityColor;
				AgriCropProtectionColor = MitevexTheme.Current.AgriCropProtectionColor;
				AgriScoutColor = MitevexTheme.Current.AgriScoutColor;
				AgriIrrigationColor = MitevexTheme.Current.AgriIrrigationColor;
				AgriHarvestColor = MitevexTheme.Current.AgriHarvestColor;
				AgriOtherExpenseColor = MitevexTheme.Current.AgriOtherExpenseColor;
				AgriWeatherColor = MitevexTheme.Current.AgriWeatherColor;
				AgriSoilSamplingColor = MitevexTheme.Current.AgriSoilSamplingColor;
				FleetButtonColor = MitevexTheme.Current.FleetButtonColor;

				Green = Color.Lime;
				Blue = MitevexTheme.Current.AgriLightBlueColor;
				Red = Color.Red;
				Yellow = Color.Yellow;
				Gray = MitevexTheme.Current.AgriCharcoalColor;
				Black = Color.Black;
				White = Color.White;
			}

			// Light palette: values come from CFTheme.Current, apart from the shared activity and
			// fleet colours below.
			if (theme is CFTheme)
			{
				NavigationBarBackgroundColor = CFTheme.Current.BrimetoBlue;
				NavigationBarTextColor = CFTheme.Current.BrimetoWhite;
				NavigationBarIconTextColor = NavigationBarTextColor;

				PageBackgroundColor = CFTheme.Current.BrimetoGrayLight;
				PageTextColor = CFTheme.Current.BrimetoGray;

				LoginViewBackgroundColor = CFTheme.Current.BrimetoBlue;
				LoginViewTextColor = CFTheme.Current.BrimetoWhite;
				LoginTextBackgroundColor = CFTheme.Current.BrimetoBlueMild;
				LoginButtonBackgroundColor = CFTheme.Current.BrimetoBlue3;
				Login_TopLogoResourceName = "brimeto logo.png";
				Login_BottomLogoResourceName = "ag business solutions.png";
				TitleBarLogoName = "brimeto logo.png";
				LoginButtonTextColor = CFTheme.Current.BrimetoWhite;

				CollectionBackgroundColor = CFTheme.Current.BrimetoGrayLight;
				CollectionTileBackgroundColor = CFTheme.Current.BrimetoBlue;
				CollectionTileTextColor = CFTheme.Current.BrimetoWhite;
				CollectionTileBorderColor = CFTheme.Current.BrimetoGrayLight;

				FarmHeaderBackgroundColor = CFTheme.Current.BrimetoGrayLight;
				FarmHeaderBorderColor = CFTheme.Current.BrimetoGray1;
				FarmHeaderTitleTextColor = CFTheme.Current.BrimetoGray;
				FarmHeaderSubTitleTextColor = CFTheme.Current.BrimetoGray7;
				FarmHeaderThirdRowTextColor = CFTheme.Current.BrimetoGray7;

				ListPageBackgroundColor = CFTheme.Current.BrimetoWhite;
				ListViewBackgroundColor = CFTheme.Current.BrimetoWhite;
				ListItemBackgroundColor = CFTheme.Current.BrimetoWhite;
				ListItemSelectedBackgroundColor = CFTheme.Current.BrimetoGray5;
				ListItemTitleTextColor = CFTheme.Current.BrimetoGray;
				ListItemSubTitleTextColor = CFTheme.Current.BrimetoGray7;
				ListViewSeparatorColor = CFTheme.Current.BrimetoGray1;

				FormTileBackgroundColor = CFTheme.Current.BrimetoWhite;
				FormTileTitleColor = CFTheme.Current.BrimetoGray7;
				// Reuses ListItemTitleTextColor, so this line must stay below the list block's
				// assignment or it would pick up the previous palette's value.
				FormTileInputColor = ListItemTitleTextColor;
				FormTileBorderColor = CFTheme.Current.BrimetoGray2;

				FilterTextColor = CFTheme.Current.BrimetoGray;
				FilterBackgroundColor = CFTheme.Current.BrimetoGray1;
				ButtonTextColor = CFTheme.Current.BrimetoBlue;

				AccordionBackgroundColor = CFTheme.Current.BrimetoWhite;
				AccordionTitleBackgroundColor = CFTheme.Current.BrimetoWhite;
				AccordionTitleTextColor = CFTheme.Current.BrimetoGray;
				AccordionContentBackgroundColor = CFTheme.Current.BrimetoGrayLight;
				AccordionContentTitleTextColor = CFTheme.Current.BrimetoGray;
				AccordionContentSubTitleTextColor = CFTheme.Current.BrimetoGray7;
				AccordionContentThirdRowTextColor = CFTheme.Current.BrimetoGray7;
				AccordionSeparatorColor = CFTheme.Current.BrimetoGray1;
				AccordionTitleSeparatorColor = CFTheme.Current.BrimetoGray1;
				AccordionIconColor = CFTheme.Current.BrimetoGray;

				TabBarBackgroundColor = CFTheme.Current.BrimetoGray1;
				TabBarTextColor = CFTheme.Current.BrimetoGray;

				ListHeaderBackgroundColor = CFTheme.Current.BrimetoGray1;
				ListHeaderTextColor = CFTheme.Current.BrimetoGray;
				SelectedTabBottomBarColor = CFTheme.Current.BrimetoBlue;
				RadioButtonFillColor = CFTheme.Current.BrimetoGray;

				SearchBackgroundColor = CFTheme.Current.BrimetoWhite;
				SearchTextColor = CFTheme.Current.BrimetoBlueLight;

				// Both themes take the activity colours and the fleet button colour from
				// MitevexTheme, so these look the same in light and dark.
				AgriSeedingColor = MitevexTheme.Current.AgriSeedingColor;
				AgriFertilityColor = MitevexTheme.Current.AgriFertilityColor;
				AgriCropProtectionColor = MitevexTheme.Current.AgriCropProtectionColor;
				AgriScoutColor = MitevexTheme.Current.AgriScoutColor;
				AgriIrrigationColor = MitevexTheme.Current.AgriIrrigationColor;
				AgriHarvestColor = MitevexTheme.Current.AgriHarvestColor;
				AgriOtherExpenseColor = MitevexTheme.Current.AgriOtherExpenseColor;
				AgriWeatherColor = MitevexTheme.Current.AgriWeatherColor;
				AgriSoilSamplingColor = MitevexTheme.Current.AgriSoilSamplingColor;
				FleetButtonColor = MitevexTheme.Current.FleetButtonColor;

				Green = CFTheme.Current.BrimetoGreen;
				Blue = CFTheme.Current.BrimetoBlue;
				Red = CFTheme.Current.BrimetoRed;
				Yellow = CFTheme.Current.BrimetoYellow;
				Gray = CFTheme.Current.BrimetoGray;
				Black = Color.Black;
				White = Color.White;
			}

			// Fonts come from the BaseTheme base type, so this step runs for either palette on
			// every palette change.
			DefaultFontForLabel = theme.DefaultFontForLabel;
			DefaultFontForButton = theme.DefaultFontForButton;
			DefaultBoldFontForLabel = theme.DefaultBoldFontForLabel;
			DefaultBoldFontForButton = theme.DefaultBoldFontForButton;

			// Each palette object gets its keys at most once, because the flag lives on the
			// palette. Switching away and back skips this block, and the dictionary keeps the
			// values written the first time; later field values do not reach these resources.
			if (!theme.IsDynamicResourcesAdded)
			{
				// Only these 27 colours are published as resources. The first key is written
				// through the indexer, which inserts or replaces. The rest use Add, which throws
				// ArgumentException if the key is already present, so none of them may be added to
				// this dictionary before this block runs.
				theme.Resources["NavigationBarBackgroundColor"] = NavigationBarBackgroundColor;
				theme.Resources.Add("NavigationBarTextColor", NavigationBarTextColor);
				theme.Resources.Add("NavigationBarIconTextColor", NavigationBarIconTextColor);
				theme.Resources.Add("PageBackgroundColor", PageBackgroundColor);
				theme.Resources.Add("PageTextColor", PageTextColor);
				theme.Resources.Add("ListPageBackgroundColor", ListPageBackgroundColor);
				theme.Resources.Add("TabBarBackgroundColor", TabBarBackgroundColor);
				theme.Resources.Add("TabBarTextColor", TabBarTextColor);
				theme.Resources.Add("ListItemTitleTextColor", ListItemTitleTextColor);
				theme.Resources.Add("ListItemSubTitleTextColor", ListItemSubTitleTextColor);
				theme.Resources.Add("FarmHeaderBackgroundColor", FarmHeaderBackgroundColor);
				theme.Resources.Add("FarmHeaderBorderColor", FarmHeaderBorderColor);
				theme.Resources.Add("FarmHeaderTitleTextColor", FarmHeaderTitleTextColor);
				theme.Resources.Add("ListHeaderBackgroundColor", ListHeaderBackgroundColor);
				theme.Resources.Add("ListHeaderTextColor", ListHeaderTextColor);

				theme.Resources.Add("AccordionBackgroundColor", AccordionBackgroundColor);
				theme.Resources.Add("AccordionTitleBackgroundColor", AccordionTitleBackgroundColor);
				theme.Resources.Add("AccordionTitleTextColor", AccordionTitleTextColor);
				theme.Resources.Add("AccordionContentBackgroundColor", AccordionContentBackgroundColor);
				theme.Resources.Add("AccordionContentTitleTextColor", AccordionContentTitleTextColor);
				theme.Resources.Add("AccordionContentSubTitleTextColor", AccordionContentSubTitleTextColor);
				theme.Resources.Add("AccordionContentThirdRowTextColor", AccordionContentThirdRowTextColor);
				theme.Resources.Add("AccordionSeparatorColor", AccordionSeparatorColor);
				theme.Resources.Add("AccordionTitleSeparatorColor", AccordionTitleSeparatorColor);
				theme.Resources.Add("AccordionIconColor", AccordionIconColor);

				theme.Resources.Add("SearchBackgroundColor", SearchBackgroundColor);
				theme.Resources.Add("SearchTextColor", SearchTextColor);

				theme.IsDynamicResourcesAdded = true;
			}
		}

		/// <summary>
		/// True whenever the last SetTheme value was anything but LightTheme.
		/// </summary>
		public bool IsMitevexTheme
		{
			get { return theme is MitevexTheme; }
		}
	}
}
