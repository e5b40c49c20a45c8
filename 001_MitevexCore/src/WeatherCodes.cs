/*
 * Weather condition names mapped to integer codes. The members are not in numeric order, and
 * several share a code.
 */
namespace Mitevex.Core
{
	public enum WeatherCodes
	{
		sunny = 113,
		sunny_intervals = 116,
		white_cloud = 119,
		black_low_cloud = 122,
		mist = 143,
		light_rain_showers = 176,
		heavy_rain_showers = 182,
		light_snow_showers = 179,
		heavy_snow_showers = 230,
		sleet_showers = 317,
		light_hail_showers = 374,
		heavy_hail_showers = 377,
		thundery_showers = 200,
		cloudy_with_light_rain = 266,
		cloudy_with_heavy_rain = 308,
		cloudy_with_light_snow = 326,
		cloudy_with_heavy_snow = 332,
		/// <summary>
		/// cloudy_with_sleet reuses 317 from sleet_showers. C# permits shared values, but turning a
		/// number back into a name, as ToString does, returns only one of the sharing names, and
		/// which one is not defined.
		/// </summary>
		cloudy_with_sleet = 317,
		cloudy_with_light_hail = 374,
		cloudy_with_heavy_hail = 350,
		thunderstorms = 200,
		mostly_cloudy = 122,
		freezing_fog = 260,
		drizzle = 266,
		freezing_drizzle = 281,
		freezing_rain = 311,
		extreme_rain = 359,
		extreme_snow = 230,
		blowing_snow = 277,
		blizzard = 277,
		thundery_snow_showers = 392,
		thunderstorms_with_snow = 395,
		thunderstorms_with_hail = 392,
		heavy_drizzle = 308,
		heavy_freezing_drizzle = 314,
		extreme_rain_showers = 359,
		heavy_sleet_showers = 365,
		heavy_sleet = 182
	}
}
