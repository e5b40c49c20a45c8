namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// How a soil sample point is taken.
	/// </summary>
	public enum SampleOption
	{
		/// <summary>
		/// Target_Sample
		/// </summary>
		Target_Sample,
		/// <summary>
		/// GPS_Sample
		/// </summary>
		GPS_Sample
	}
}
