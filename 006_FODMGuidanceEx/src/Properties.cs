/*
 * Sets a property by key, updating the existing entry's value or, when lookup yields null,
 * creating one with the key as both first arguments.
 */
namespace FODM.GuidanceEx
{
	internal static class Properties
	{
		//
		// Summary:
		//     Assign Value to key
		public static MapShots.COM.FODM.IfoProperty Assign(this MapShots.COM.FODM.IfoProperties properties, string key, string value)
		{
			MapShots.COM.FODM.IfoProperty property = properties[key];
			MapShots.COM.FODM.IfoProperty result;
			if (property != null)
			{
				property.Value = value;
				result = property;
			}
			else
			{
				result = properties.Create(key, key, value);
			}
			return result;
		}
	}
}
