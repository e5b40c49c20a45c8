namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// One sample point of the grid: its position, its cell, its number in the cell, its title
	/// (the sample id) and its state.
	/// </summary>
	public class GridPoint
	{
		/// <summary>
		/// Invisible points lie outside the field and deleted ones were removed by the user;
		/// neither is shown or walked.
		/// </summary>
		public enum State
		{
			Generated,
			Highlighted,
			Sampled,
			Invisible,
			Deleted,
			Other
		}

		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public Index CurrentIndex { get; set; }
		public int PointOrderNumber { get; set; }
		public string Title { get; set; }
		public State CurrentState { get; set; }

		public GridPoint ()
		{
		}

		public GridPoint (double latitude, double longitude)
		{
			this.Latitude = latitude;
			this.Longitude = longitude;
		}

		/// <summary>
		/// True unless the point is outside the field or deleted.
		/// </summary>
		public bool IsPointVisible ()
		{
			return CurrentState != State.Invisible && CurrentState != State.Deleted;
		}
	}
}
