namespace Mitevex.Core
{
	/// <summary>
	/// Represents an object that responds when a field is selected
	/// </summary>
	public interface IFieldSelected
	{
		/// <summary>
		/// Passes the field's location together with the crop year.
		/// </summary>
		void OnFieldSelectedHandler(int fieldId, int cropYear, double latitude, double longitude);
	}
}
