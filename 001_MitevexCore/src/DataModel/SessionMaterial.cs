using System;
using SQLite;
using System.Collections.Generic;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents the links between a Session and a Material
	/// </summary>
    public class SessionMaterial : IDataModel
    {
		/// <summary>
		/// Link between a session and a material; snm_cf_parent_material_id is nullable for rows
		/// that have no parent material.
		/// </summary>
		[SQLite.PrimaryKey]
		public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
		public long snm_id { get; set; }

		#region Foreign Keys
		public long snm_ssn_id { get; set; }
		public long snm_cf_material_id { get; set; }
		#endregion

		public double snm_qty { get; set; }
		public double snm_target_rate { get; set; }
		public decimal snm_area { get; set; }
		public decimal snm_unit_cost { get; set; }
		public decimal snm_total_cost { get; set; }
		public long? snm_cf_parent_material_id { get; set; }

		public IDataModel Get(int id)
		{
			return null;
		}

		/// <summary>
		/// Get a record by the material id
		/// </summary>
		public IDataModel GetByMaterialID(long id)
		{
			// Throws when no row matches, because element 0 of an empty list is read.
			return Database.Instance.Query<SessionMaterial>("Select * from SessionMaterial where snm_cf_material_id = ?", id)[0]; 
		}

		public void Insert() { Database.Instance.Insert (this); }

		public void Update() { Database.Instance.Update (this); }

		public void Delete() { Database.Instance.Delete (this); }

		/// <summary>
		/// Gets the records for a session
		/// </summary>
		/// <returns>The records.</returns>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SessionMaterial> GetBySessionID(long sessionId)
		{
			var result = Database.Instance.Query<SessionMaterial>("Select * from SessionMaterial where snm_ssn_id = ?", sessionId);
            // Returns an empty list, never null, when the session has no materials.
            return (result != null && result.Count > 0) ? result : new List<SessionMaterial>();
		}

		/// <summary>
		/// Gets the by material identifier and session identifier.
		/// </summary>
		/// <returns>The by material identifier and session identifier.</returns>
		/// <param name="materialId">Material identifier.</param>
		/// <param name="sessionId">Session identifier.</param>
		public static List<SessionMaterial> GetByMaterialIDAndSessionID(long materialId, long sessionId)
		{
			var result = Database.Instance.Query<SessionMaterial>("Select * from SessionMaterial where snm_id = ? and snm_ssn_id = ?", materialId, sessionId);
			return (result != null && result.Count > 0) ? result : null;
		}

		/// <summary>
		/// Gets all records.
		/// </summary>
		/// <returns>The all.</returns>
		public static List<SessionMaterial> GetAll()
		{
			var result = Database.Instance.Query<SessionMaterial>("Select * from SessionMaterial");
			return (result != null && result.Count > 0) ? result : new List<SessionMaterial>();
		}

		public static long GetNextNegativeId()
		{
			// Supplies the next negative snm_id for a record created on the device.
			return Database.Instance.GetNextNegativeId("SessionMaterial", "snm_id");
		}
    }
}
