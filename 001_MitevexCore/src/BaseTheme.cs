using Xamarin.Forms;

namespace Mitevex.Core
{
	/// <summary>
	/// Common part of the app themes: the fonts and the dynamic resources that AppTheme fills
	/// once per theme.
	/// </summary>
	public abstract class BaseTheme
	{
		public string DefaultFontForLabel { get; protected set; }
		public string DefaultBoldFontForLabel { get; protected set; }
		public string DefaultFontForButton { get; protected set; }
		public string DefaultBoldFontForButton { get; protected set; }

		/// <summary>
		/// Set by AppTheme once the colours are registered in Resources.
		/// </summary>
		public bool IsDynamicResourcesAdded { get; set; }

		public ResourceDictionary Resources { get; private set; }

		protected BaseTheme ()
		{
			Resources = new ResourceDictionary ();
		}
	}
}
