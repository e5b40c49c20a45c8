namespace Mitevex.Core
{
	/// <summary>
	/// Interface to callback on when a map has fully loaded
	/// </summary>
	public interface IMapReadyCallBack
	{
		/// <summary>
		/// Called once the map has fully loaded and is ready for use.
		/// </summary>
		void OnMapReadyHandler();
	}
}
