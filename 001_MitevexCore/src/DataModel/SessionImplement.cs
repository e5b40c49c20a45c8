using System;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents the links between a Session and an Implement
	/// </summary>
	public class SessionImplement : IDataModel
	{
		/// <summary>
		/// The primary key is the row Guid; sni_id is a separate id that GetNextNegativeId fills
		/// with negative values.
		/// </summary>
		[SQLite.PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public long sni_id { get; set; }

		#region Foreign Keys
		public long sni_ssn_id { get; set; }
		public long sni_cf_implement_id { get; set; }
		#endregion

		public decimal sni_area { get; set; }
		public decimal sni_unit_cost { get; set; }
		public decimal sni_total_cost { get; set; }

        /// <summary>
        /// Always returns null; lookups go through the implement and session queries.
        /// </summary>
        public IDataModel Get(int id)
        {
            return null;
        }

		/// <summary>
		/// Get a record by the implement id
		/// </summary>
		public IDataModel GetByImplementID(long id)
		{
			// Throws when nothing matches; only the first of several rows for the implement across
			// sessions is returned.
			return Database.Instance.Query<SessionImplement>("Select * from SessionImplement where sni_cf_implement_id = ?", id)[0];
		}

		/// <summary>
		/// Gets the by implement identifier and session identifier.
		/// </summary>
		/// <returns>The by implement identifier and session identifier.</returns>
		/// <param name="implementId">Implement identifier.</param>
		/// <param name="sessionId">Session identifier.</param>
		public IDataModel GetByImplementIDAndSessionID(long implementId, long sessionId)
		{
			var result = Database.Instance.Query<SessionImplement>("Select * from SessionImplement where sni_cf_implement_id = ? and sni_ssn_id = ?", 
				implementId, 
				sessionId);
			// Returns null when the pair has no link, so callers can choose between insert and
			// update.
			return (result != null && result.Count > 0) ? (IDataModel)result[0] : null;
		}

		public void Insert()
		{
			Database.Instance.Insert(this);
		}

		public void Update()
		{
			Database.Instance.Update(this);
		}

		public void Delete() { Database.Instance.Delete(this); }

		/// <summary>
		/// Gets the implements for a session
		/// </summary>
		/// <returns>The implements.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SessionImplement> GetBySessionID(long sessionId)
		{
			var result = Database.Instance.Query<SessionImplement>("Select * from SessionImplement where sni_ssn_id = ?", sessionId);
			// An empty list, never null, is returned when nothing matches, so callers can iterate
			// directly.
			return (result != null && result.Count > 0) ? result : new List<SessionImplement>();
		}

		/// <summary>
		/// Gets all records.
		/// </summary>
		/// <returns>The all.</returns>
		public static List<SessionImplement> GetAll()
		{
			var result = Database.Instance.Query<SessionImplement>("Select * from SessionImplement");
			return (result != null && result.Count > 0) ? result : new List<SessionImplement>();
		}

		/// <summary>
		/// Gives the next negative sni_id from the database, which appears to keep locally created
		/// ids apart from stored positive ones.
		/// </summary>
		public static long GetNextNegativeId()
		{
			return Database.Instance.GetNextNegativeId("SessionImplement", "sni_id");
		}
	}
}
