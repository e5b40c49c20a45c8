using System;
using Xamarin.Forms.Maps;

namespace Mitevex.Core
{
	/// <summary>
	/// Converts between a map type and the name stored in the asset settings.
	/// </summary>
	public static class MapTypeExtensions
	{
		/// <summary>
		/// The map type with the stored name; an empty or unknown name gives the hybrid map.
		/// </summary>
		public static MapType MapTypeValue (this string value)
		{
			MapType mapType;
			if (!string.IsNullOrEmpty (value) && Enum.TryParse (value, true, out mapType))
				return mapType;
			return MapType.Hybrid;
		}

		/// <summary>
		/// The name under which the map type is stored.
		/// </summary>
		public static string StringValue (this MapType mapType)
		{
			return mapType.ToString ();
		}
	}
}
