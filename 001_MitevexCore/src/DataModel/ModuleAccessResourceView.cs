/*
 * Maps rows of ModuleAccessResourceView, each pairing an access resource with a module and the
 * module's active and expiry dates, and reads them all at once.
 */
using System;
using System.Collections.Generic;
using SQLite;


namespace Mitevex.Core.DataModel
{
	public class ModuleAccessResourceView : IDataModel
	{
        #region Members

		#endregion

		#region Properties
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int acr_id { get; set; }

		public string acr_code { get; set; }

		public string acr_name { get; set; }

		public bool acr_deleted { get; set; }

		public int mod_id { get; set; }

		public string mod_code { get; set; }

		public string mod_name { get; set; }

		public DateTime mod_active_date { get; set; }

		public DateTime mod_expiry_date { get; set; }
		#endregion

		/// <summary>
		/// Returns null for any id; the static list method is the read path for this view.
		/// </summary>
		public IDataModel Get(int Id)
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

		#region methods Functions

		/// <summary>
		/// Returns every row, including those with acr_deleted set, because no filter is applied.
		/// </summary>
		public static List<ModuleAccessResourceView> GetModuleAccessResourceView()
		{
			return Database.Instance.Query<ModuleAccessResourceView>("select * from ModuleAccessResourceView");
		}
		#endregion

	}
}
