namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// Represents a Unit of measure to alternate the number of rows and columns
	/// </summary>
	public enum GridUnit
	{
		/// <summary>
		/// Acres
		/// </summary>
		Acres,
		/// <summary>
		/// Feet
		/// </summary>
		Feet
	}
}
