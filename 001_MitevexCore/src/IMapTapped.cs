namespace Mitevex.Core
{
	/// <summary>
	/// Represents an object expecting to receive the MapTapped event.
	/// </summary>
	public interface IMapTapped
	{
		/// <summary>
		/// The return value reports whether the tap was handled.
		/// </summary>
		bool OnMapTappedHandler(double latitude, double longitude);
	}
}
