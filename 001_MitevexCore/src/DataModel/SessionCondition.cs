/*
 * Keeps a session's recorded conditions, such as wind, sky, temperature, humidity, soil and growth
 * stage, as a row in the local SQLite database. The row is keyed by sys_row_id, and snc_ssn_id
 * ties it to a session.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents conditions for a session
	/// </summary>
    public class SessionCondition: IDataModel
    {
		[SQLite.PrimaryKey]
		public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public long snc_id { get; set; }
		public long snc_ssn_id { get; set; }
		public double? snc_wind_direction { get; set; }
		public double? snc_wind_speed { get; set; }
		public double? snc_wind_gust_speed { get; set; }
		public string snc_sky_conditions { get; set; }
		public double? snc_temperature { get; set; }
		public double? snc_humidity { get; set; }
		public string snc_soil_conditions { get; set; }
		public string snc_soil_type { get; set; }
		public string snc_growth_stage { get; set; }
		public string snc_app_method { get; set; }
		public DateTime? snc_recorded_utc { get; set; }

        public IDataModel Get(int id)
        {
            return null;
        }
			
		/// <summary>
		/// Returns the first condition row for the session, or null when there is none.
		/// </summary>
		public IDataModel GetBySessionID(long id)
		{
			var result = Database.Instance.Query<SessionCondition>("Select * from SessionCondition where snc_ssn_id = ?", id);
			return (result != null && result.Count > 0) ? (IDataModel)result[0] : null;
		}

        public void Insert() 
		{
			// Before the row is written, snc_id is filled from the database's next negative id for
			// this table and column.
			this.snc_id = Database.Instance.GetNextNegativeId("SessionCondition", "snc_id");
			Database.Instance.Insert(this); 
		}

        public void Update() { Database.Instance.Update(this); }

        public void Delete() { Database.Instance.Delete(this); }
	}
}
