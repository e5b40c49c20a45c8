/*
 * Stores GPS fixes in the GpsLocation table and reads them back through the shared
 * Database.Instance connection. Insert numbers each row and stamps it with the current local time
 * itself, so a caller sets Longitude and Latitude and calls Insert, and GetLast later returns the
 * fix with the latest RecordedTime, or null on an empty table.
 */
using Mitevex.Core.DataModel;
using SQLite;
using System;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class GpsLocation : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		[PrimaryKey]
		public int Id { get; set; }
		public double Longitude { get; set; }
		public double Latitude { get; set; }
		public DateTime RecordedTime { get; set; }

		/// <summary>
		/// Returns null when no row matches the Id.
		/// </summary>
		public IDataModel Get( int Id )
		{
			return Database.Instance.Query<GpsLocation>( "select * from GpsLocation where Id = ?", Id ).FirstOrDefault();
		}

		public static GpsLocation GetLast()
		{
			var result = Database.Instance.Query<GpsLocation>( "select * from GpsLocation order by RecordedTime desc limit 1" );
			if( result != null && result.Count > 0 )
			{
				return result[0];
			}
			return null;
		}

		public void Insert()
		{
			// The next Id comes from Database.GetNextId for this table and column, and it replaces
			// any Id the caller set, just as RecordedTime below replaces any caller time.
			Id = Database.Instance.GetNextId( "GpsLocation", "Id" );
			RecordedTime = DateTime.Now;
			Database.Instance.Insert( this );
		}

		public void Update()
		{
			Database.Instance.Update( this );
		}

		public void Delete()
		{
			Database.Instance.Delete( this );
		}

		public string ToString()
		{
			return "Id: " + Id + " Long: " + Longitude + " Lat: " + Latitude + " RecordedTime: " + RecordedTime;
		}
	}
}
