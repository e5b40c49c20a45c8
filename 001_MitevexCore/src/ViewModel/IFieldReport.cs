namespace Mitevex.Core.ViewModel
{
	/// <summary>
	/// Represents a FieldReport that the caller will need to forward requests to
	/// </summary>
	public interface IFieldReport
	{
		/// <summary>
		/// Requests are forwarded here when back is pressed.
		/// </summary>
		void OnBackPressed();
	}
}
