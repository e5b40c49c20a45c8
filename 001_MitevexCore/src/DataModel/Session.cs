using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents a session of work - may have one or more assets, pesticides, fertilizers, implements, operators, and be for one or more seed varietals.
	/// </summary>
	public class Session : IDataModel
	{
		/// <summary>
		/// One work session, keyed by the row Guid; the child records below link to it through
		/// ssn_id, not through the Guid.
		/// </summary>
		[SQLite.PrimaryKey]
		public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public long ssn_id { get; set; }
        public Guid ssn_session_id { get; set; }
		public long ssn_tsk_id { get; set; }
		public DateTime ssn_start_utc { get; set; }
		public DateTime ssn_end_utc { get; set; }
		public double ssn_duration { get; set; }
		public decimal ssn_area { get; set; }
		public Guid? ssn_file_id { get; set; }
		public string ssn_notes { get; set; }
		public DateTime ssn_insert_utc { get; set; }
		public DateTime ssn_update_utc { get; set; }

        /// <summary>
        /// Always returns null; ssn_id is long, so use Get(long).
        /// </summary>
        public IDataModel Get(int id)
        {
            return null;
        }

		/// <summary>
		/// Gets a session
		/// </summary>
		/// <returns>The by identifier.</returns>
		/// <param name="id">Identifier.</param>
        public IDataModel Get(long id)
        {
            var result = Database.Instance.Query<Session>("Select * from Session where ssn_id = ?", id);
            if (result.Count > 0) { return result[0]; }
            return null;
        }


		/// <summary>
		/// Gets the seeds for a session.
		/// </summary>
		/// <returns>The seeds.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SeedDetail> GetSeeds(long sessionId)
		{
			return Database.Instance.Query<SeedDetail>("Select * from SeedDetail where sed_ssn_id = ?", sessionId);
		}

		/// <summary>
		/// Gets the fertilizers for a session
		/// </summary>
		/// <returns>The fertilizers.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SoilPlacementActualLight> GetFertilizers(long sessionId)
		{
			// The SoilPlacementActual table is read into the lighter SoilPlacementActualLight
			// type.
			return Database.Instance.Query<SoilPlacementActualLight>("Select * from SoilPlacementActual where spa_ssn_id = ?", sessionId);
		}

		/// <summary>
		/// Gets the pesticides for a session
		/// </summary>
		/// <returns>The pesticides.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<PesticideApplication> GetPesticides(long sessionId)
		{
			// These static child queries return whatever Query gives when nothing matches, unlike
			// the GetBySessionID helpers, which substitute an empty list.
			return Database.Instance.Query<PesticideApplication>("Select * from PesticideApplication where pta_ssn_id = ?", sessionId);
		}

		/// <summary>
		/// Gets the assets for a session
		/// </summary>
		/// <returns>The assets.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SessionAsset> GetAssets(long sessionId)
		{
			return Database.Instance.Query<SessionAsset>("select * from SessionAsset where sna_ssn_id = ?", sessionId);
		}

		/// <summary>
		/// Gets the implements for a session
		/// </summary>
		/// <returns>The implements.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SessionImplement> GetImplements(long sessionId)
		{
			return Database.Instance.Query<SessionImplement>("select * from SessionImplement where sni_ssn_id = ?", sessionId);
		}

		/// <summary>
		/// Gets the operators for a session
		/// </summary>
		/// <returns>The operators.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SessionOperator> GetOperators(long sessionId)
		{
			return Database.Instance.Query<SessionOperator>("select * from SessionOperator where sno_ssn_id = ?", sessionId);
		}

		/// <summary>
		/// Gets the other expenses for a session
		/// </summary>
		/// <returns>The other expenses.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<OtherExpense> GetOtherExpenses(long sessionId)
		{
			return Database.Instance.Query<OtherExpense>("Select * from OtherExpense where exp_ssn_id = ?", sessionId);
		}

        /// <summary>
        /// Insert stamps both times with UtcNow and Update refreshes only ssn_update_utc, so
        /// caller-set times are replaced.
        /// </summary>
        public void Insert() { this.ssn_insert_utc = DateTime.UtcNow; this.ssn_update_utc = DateTime.UtcNow; Database.Instance.Insert(this); }
        public void Update() { this.ssn_update_utc = DateTime.UtcNow; Database.Instance.Update(this); }
        public void Delete() { Database.Instance.Delete(this); }
	}
}
