/*
 * Row class for the AssetIcon table, with a lookup by asi_id and a read of every icon; rows are
 * written through Database.Instance like the other data models.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// An icon for fleet assets of a make, downloaded from its URL.
	/// </summary>
	public class AssetIcon : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public int asi_id { get; set; }
		public string asi_name { get; set; }
		public string asi_makeCode { get; set; }
		public string asi_url { get; set; }

		public AssetIcon ()
		{
		}

		/// <summary>
		/// Does not read this instance's fields; it returns the row keyed by id, or null when none
		/// is stored.
		/// </summary>
		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<AssetIcon> ("Select * from AssetIcon where asi_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public static List<AssetIcon> GetAll ()
		{
			return Database.Instance.Query<AssetIcon> ("Select * from AssetIcon");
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
