namespace Mitevex.Core
{
	/// <summary>
	/// Vertex offset.
	/// </summary>
	public enum VertexOffset
	{
		/// <summary>
		/// OFFSET_NONE is 0 and is therefore the default.
		/// </summary>
		OFFSET_NONE,
		OFFSET_LEFT,
		OFFSET_RIGHT,
		OFFSET_ANGLE
	}
}
