/*
 * Two app themes, light and dark, as enum values 0 and 1.
 */
namespace Mitevex.Core
{
	public enum AppThemes
	{
		LightTheme,
		DarkTheme
	}
}
