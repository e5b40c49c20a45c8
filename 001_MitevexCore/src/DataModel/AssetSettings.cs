using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Per-farm fleet map settings: selected groups and types (comma separated ids), map type,
	/// whether assets are shown, and the bearer token of the fleet service.
	/// </summary>
	public class AssetSettings : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public Int32 as_id { get; set; }
		public Int32 as_frm_id { get; set; }
		public String as_sel_grp { get; set; }
		public String as_sel_type { get; set; }
		public bool as_show_assets { get; set; }
		public String as_map_type { get; set; }
		public String as_bearer_token { get; set; }

		public AssetSettings ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<AssetSettings> ("Select * from AssetSettings where as_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// The farm's settings, or null when the farm has none yet.
		/// </summary>
		public IDataModel GetByFarmId (int farmId)
		{
			var list = Database.Instance.Query<AssetSettings> ("Select * from AssetSettings where as_frm_id = ?", farmId);
			return list.Count > 0 ? list [0] : null;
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
