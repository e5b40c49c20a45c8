namespace Mitevex.Core
{
	/// <summary>
	/// Represents an object listening for when a field boundary load/export completes so it can move on to the next task
	/// </summary>
	public interface IFieldBoundaryLoadComplete
	{
		/// <summary>
		/// Called when the field boundary load/export completes
		/// </summary>
		void OnFieldBoundaryLoadCompleteHandler();
	}
}
