namespace Mitevex.Core
{
	/// <summary>
	/// Ids of the application units (ApplicationUnitsOfMeasure.aum_id) that the rate display
	/// handles without a conversion code.
	/// </summary>
	public enum ApplicationUnitsOfMeasures
	{
		Gallons = 1,
		Ounces = 111
	}
}
