using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A named group of the farm's fleet assets.
	/// </summary>
	public class AssetGroup : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public int ag_id { get; set; }
		public int ag_frm_id { get; set; }
		public string ag_name { get; set; }

		public AssetGroup ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<AssetGroup> ("Select * from AssetGroup where ag_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// Title of the list group that holds the assets with no group.
		/// </summary>
		public const string UnAssignedGroupName = "Unassigned";

		public static List<AssetGroup> GetAll (int farmId)
		{
			return Database.Instance.Query<AssetGroup> ("Select * from AssetGroup where ag_frm_id = ? order by ag_name", farmId);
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
