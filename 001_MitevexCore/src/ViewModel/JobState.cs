namespace Mitevex.Core.ViewModel
{
	/// <summary>
	/// Represents the state of an observation job in its lifecycle.
	/// </summary>
	public enum JobState
	{
		/// <summary>
		/// Represents an observation job that has not been started or partially completed.
		/// </summary>
		Incomplete = 0,
		/// <summary>
		/// Represents an observation job that has been started.
		/// </summary>
		StartedSampling = 1,
		/// <summary>
		/// Represents an observation job that has completed.
		/// </summary>
		Completed = 2,
		/// <summary>
		/// Represents an observation job that has been deleted.
		/// </summary>
		Deleted = 3,
		/// <summary>
		/// Represents an observation job that has been synced.
		/// </summary>
		Synced = 4
	}
}
