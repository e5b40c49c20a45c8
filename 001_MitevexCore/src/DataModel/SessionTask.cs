/*
 * Stores a task row in the local SQLite database, keyed by sys_row_id but looked up by tsk_id
 * through Get(long); Get(int) always returns null.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents an issued/assigned task from a grower - CF_CP_Task
	/// </summary>
	public class SessionTask : IDataModel
	{
		[SQLite.PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public long tsk_id { get; set; }
		public int tsk_fld_id { get; set; }
		public int tsk_crop_year { get; set; }
		public Guid tsk_task_id { get; set; }
		public string tsk_name { get; set; }
		public long tsk_cf_fld_id { get; set; }
		public int tsk_cf_operation_type_id { get; set; }
		public DateTime tsk_insert_utc { get; set; }
		public DateTime tsk_update_utc { get; set; }
		public int? tsk_cf_sub_operation_type_id { get; set; }

        public IDataModel Get(int id)
        {
            return null;
        }

        public IDataModel Get(long id)
        {
            var result = Database.Instance.Query<SessionTask>("Select * from SessionTask where tsk_id = ?", id);
            // Returns the first match, or null when no row has this tsk_id.
            if (result.Count > 0) { return result[0]; }
            return null;
        }
        /// <summary>
        /// Insert stamps both times with UtcNow, while Update refreshes only tsk_update_utc, so the
        /// insert time stays as first written.
        /// </summary>
        public void Insert() { this.tsk_insert_utc = DateTime.UtcNow; this.tsk_update_utc = DateTime.UtcNow; Database.Instance.Insert(this); }
        public void Update() { this.tsk_update_utc = DateTime.UtcNow; Database.Instance.Update(this); }
        public void Delete() { Database.Instance.Delete(this); }


	}
}
