namespace Mitevex.Core
{
	/// <summary>
	/// Mode for creating Atomic polygons
	/// </summary>
	public enum PolygonCreationMode
	{
		/// <summary>
		/// Adds an Atomic polygon
		/// </summary>
		Add,
		/// <summary>
		/// Subtracts an Atomic polygon
		/// </summary>
		Subtract
	}
}
