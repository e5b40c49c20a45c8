/*
 * Maps a plugin name to its license string by exact, case-sensitive comparison with a single known
 * name.
 */
namespace Brimeto.Ag.FarmModel.ADAPT
{
  internal static class AdaptLicenses
  {
    /// <summary>
    /// From Welvelia.
    /// </summary>
    internal static readonly string JDGS4_License = "{LICENSE_KEY_PLACEHOLDER}";

    internal static string GetLicense(string pluginName)
    {
      if (pluginName == "Welvelia-GS4_4600")
        return JDGS4_License;

      // Any other name, including null, gets null.
      return null;
    }
  }
}
