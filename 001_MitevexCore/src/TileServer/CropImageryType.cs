namespace Mitevex.Core.TileServer
{
	/// <summary>
	/// Represents the imagery types available for a crop image
	/// </summary>
	public enum CropImageryType
	{
		/// <summary>
		/// Chlorophyll
		/// </summary>
		Chlorophyll,
		/// <summary>
		/// PPVI
		/// </summary>
		PPVI,
		/// <summary>
		/// NDVI
		/// </summary>
		NDVI,
		/// <summary>
		/// CIR
		/// </summary>
		CIR
	}
}
