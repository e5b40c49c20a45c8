using System;

namespace Mitevex.Core
{
	/// <summary>
	/// Represents a service for sharing asset information with the phone's default sharing provider
	/// </summary>
	public interface IShareService
	{
		/// <summary>
		/// The time is expected in UTC. The sender is optional and defaults to null.
		/// </summary>
		void ShareAssetLocation (double latitude, double longitude, DateTime lastUpdatedUTC, string name, object sender = null);
	}
}
