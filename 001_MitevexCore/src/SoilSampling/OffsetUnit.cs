namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// Offset units.
	/// </summary>
	public enum OffsetUnit
	{
		/// <summary>
		/// Feet
		/// </summary>
		Feet,
		/// <summary>
		/// Meter
		/// </summary>
		Meter
	}
}
