using System;
using SQLite;
using System.Collections.Generic;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents the links between a Session and an Asset
	/// </summary>
    public class SessionAsset : IDataModel
    {
        /// <summary>
        /// Link between a session and an asset. Costs are stored as given and never computed here.
        /// </summary>
        [SQLite.PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
		public long sna_id { get; set; }

		#region Foreign Keys
		public long sna_ssn_id { get; set; }
		public long sna_cf_asset_id { get; set; }
		#endregion

		public double sna_duration { get; set; }
		public decimal sna_area { get; set; }
		public decimal sna_unit_cost { get; set; }
		public bool sna_charge_by_area { get; set; }
		public decimal sna_total_cost { get; set; }

		/// <summary>
		/// Always returns null; look up by asset and session instead.
		/// </summary>
		public IDataModel Get(int id)
		{
			return null;
		}

		public void Insert() { Database.Instance.Insert (this); }

		public void Update() { Database.Instance.Update (this); }

		public void Delete() { Database.Instance.Delete (this); }

		/// <summary>
		/// Gets a record by the asset id
		/// </summary>
		public IDataModel GetByAssetID(long id)
		{
			// Throws when nothing matches and returns only the first row, whichever session it
			// belongs to.
			return Database.Instance.Query<SessionAsset>("Select * from SessionAsset where sna_cf_asset_id = ?", id)[0]; 
		}

		/// <summary>
		/// Gets the by asset identifier and session identifier.
		/// </summary>
		/// <returns>The by asset identifier and session identifier.</returns>
		/// <param name="assetId">Asset identifier.</param>
		/// <param name="sessionId">Session identifier.</param>
		public IDataModel GetByAssetIDAndSessionID(long assetId, long sessionId)
		{
            var result = Database.Instance.Query<SessionAsset>("select * from SessionAsset where sna_cf_asset_id = ? and sna_ssn_id = ?", 
				assetId, 
				sessionId);
            // Returns null when the pair is not linked.
            return (result != null && result.Count > 0) ? (IDataModel)result[0] : null;
		}

		public static long GetNextNegativeId()
		{
			// Supplies the next negative sna_id for a link created on the device.
			return Database.Instance.GetNextNegativeId ("SessionAsset", "sna_id");
		}

		public static List<SessionAsset> GetBySessionID(long sessionId)
		{
			var result = Database.Instance.Query<SessionAsset>("Select * from SessionAsset where sna_ssn_id = ?", sessionId);
            // Returns an empty list, never null, when the session has no assets.
            return (result != null && result.Count > 0) ? result : new List<SessionAsset>();
		}
    }
}
