namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// Represents the direction offset (Left or Right of the boundary edge line) to create the sample grid.
	/// </summary>
	public enum OffsetDirection
	{
		/// <summary>
		/// Move the grid to the left
		/// </summary>
		Left,

		/// <summary>
		/// Move the grid to the right
		/// </summary>
		Right
	}
}
