/*
 * Row class linking a farm contact to a session. It has lookups by row id, by contact, and by
 * contact and session, plus a list per session, all through Database.Instance.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Links a farm contact (an operator) to a session, with the time worked and its cost.
	/// </summary>
	public class SessionOperator : IDataModel
	{
		/// <summary>
		/// Keyed by the Guid; sno_id, which Get searches, has no key attribute.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public long sno_id { get; set; }
		public long sno_ssn_id { get; set; }
		public int sno_fcn_id { get; set; }
		public double sno_duration { get; set; }
		public decimal sno_unit_cost { get; set; }
		public decimal sno_total_cost { get; set; }

		public SessionOperator ()
		{
		}

		/// <summary>
		/// Takes an int while sno_id is a long; the int widens for the comparison. Returns null
		/// when no row matches.
		/// </summary>
		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<SessionOperator> ("Select * from SessionOperator where sno_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// Returns a single row even when the contact is on several sessions. The query has no
		/// order by, so which session's row comes back is not fixed.
		/// </summary>
		public IDataModel GetByFarmContactID (int farmContactId)
		{
			var list = Database.Instance.Query<SessionOperator> ("Select * from SessionOperator where sno_fcn_id = ?", farmContactId);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// Returns the first match, or null when the contact is not on that session.
		/// </summary>
		public IDataModel GetByFarmContactIDAndSessionID (long farmContactId, long sessionId)
		{
			var list = Database.Instance.Query<SessionOperator> ("Select * from SessionOperator where sno_fcn_id = ? and sno_ssn_id = ?", farmContactId, sessionId);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// The session's operators; an empty list when it has none.
		/// </summary>
		public static List<SessionOperator> GetBySessionID (long sessionId)
		{
			return Database.Instance.Query<SessionOperator> ("Select * from SessionOperator where sno_ssn_id = ?", sessionId);
		}

		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		public void Update ()
		{
			Database.Instance.Update (this);
		}

		public void Delete ()
		{
			Database.Instance.Delete (this);
		}
	}
}
