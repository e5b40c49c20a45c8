namespace Mitevex.Core
{
	/// <summary>
	/// Product application contexts.
	/// </summary>
	public enum ProductAppContexts
	{
		/// <summary>
		/// View rec.
		/// </summary>
		ViewRec = 1,
		/// <summary>
		/// Normal.
		/// </summary>
		Normal = 2,
		/// <summary>
		/// Actualize rec.
		/// </summary>
		ActualizeRec = 3
	}
}
