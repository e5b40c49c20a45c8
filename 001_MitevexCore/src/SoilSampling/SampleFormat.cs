namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// Represents the number format for naming soil sampling grid nodes
	/// </summary>
	public enum SampleFormat
	{
		/// <summary>
		/// Represents numeric counts
		/// </summary>
		Numeric,
		/// <summary>
		/// Represents alphabetical naming
		/// </summary>
		Alphabetical,
		/// <summary>
		/// Represents alphanumeric naming
		/// </summary>
		Alphanumeric
	}
}
