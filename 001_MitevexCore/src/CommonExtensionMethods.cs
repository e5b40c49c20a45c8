using Xamarin.Forms;

namespace Mitevex.Core
{
	/// <summary>
	/// Extension methods shared by the pages and converters.
	/// </summary>
	public static class CommonExtensionMethods
	{
		/// <summary>
		/// Translates a base string key through the ITranslateService that the app registers in
		/// DependencyService. With no service registered the key itself is returned.
		/// </summary>
		public static string CoreTranslate (this string baseString)
		{
			var service = DependencyService.Get<ITranslateService> ();
			if (service == null)
				return baseString;
			return service.Translate (baseString);
		}
	}
}
