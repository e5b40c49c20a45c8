/*
 * Maps ModuleAccessView rows that grant a module code to a cmp_id, agc_id or frm_id over a date
 * range. It answers yes-or-no access checks by counting matching rows whose range contains the
 * current time.
 */
using System;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class ModuleAccessView : IDataModel
	{
		#region members
		#endregion

		#region properties
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public int mod_id { get; set; }
		public string mod_code { get; set; }
		public DateTime mod_active_date { get; set; }
		public DateTime mod_expiry_date { get; set; }
		public int? cmp_id { get; set; }
		public int? agc_id { get; set; }
		public int? frm_id { get; set; }
		public DateTime active_date { get; set; }
		public DateTime expiry_date { get; set; }

		#endregion

		#region IDataModel implementation
		/// <summary>
		/// Returns null for any id; the static checks below are how this view is read.
		/// </summary>
		public IDataModel Get (int Id)
		{
			return null;
		}

		public void Insert(){
			Database.Instance.Insert (this);
		}

		public void Update(){
			Database.Instance.Update (this);
		}

		public void Delete(){
			Database.Instance.Delete (this);
		}
		#endregion

		#region Model specific functions
		/// <summary>
		/// True when at least one row for the module matches either the farm or the company, and
		/// SQLite's datetime('now'), in UTC, lies between active_date and expiry_date with both
		/// ends included. A row with a null frm_id can still match through cmp_id.
		/// </summary>
		public static bool CheckFarmAccess(string module, int farmId, int cmpId)
		{
			return Database.Instance.ExecuteScalar<int>(@"select count(*) from ModuleAccessView where mod_code = ? and (frm_id = ? or cmp_id = ?)
                                                   and datetime('now') between active_date and expiry_date", module, farmId, cmpId) > 0;
		}
		/// <summary>
		/// Only the company column is tested, so rows granted solely to a farm do not count here.
		/// </summary>
		public static bool CheckCompanyAccess(string module, int cmpId)
		{
			return Database.Instance.ExecuteScalar<int>(@"select count(*) from ModuleAccessView where mod_code = ? and cmp_id = ?
                                                   and datetime('now') between active_date and expiry_date", module, cmpId) > 0;
		}
		public static bool CheckAgriDataStarter(string module, int farmId)
		{
			return Database.Instance.ExecuteScalar<int>(@"select count(*) from ModuleAccessView where mod_code = ? and frm_id = ?
                                                   and datetime('now') between active_date and expiry_date", module, farmId) > 0;
		}

		#endregion
	}
}
