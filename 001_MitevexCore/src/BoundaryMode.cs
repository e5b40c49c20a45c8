namespace Mitevex.Core
{
	/// <summary>
	/// How a field boundary is captured.
	/// </summary>
	public enum BoundaryMode
	{
		/// <summary>
		/// The drive mode.
		/// </summary>
		Drive,
		/// <summary>
		/// The draw mode.
		/// </summary>
		Draw
	}
}
