/*
 * Row class for the AssetType table, keyed by ast_id, with a name-sorted list of every type and
 * two lookups by id.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A type of fleet asset, such as tractor or combine.
	/// </summary>
	public class AssetType : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public int ast_id { get; set; }
		public string ast_name { get; set; }

		public AssetType ()
		{
		}

		/// <summary>
		/// Runs the same query as GetById but needs an instance and is typed as IDataModel; GetById
		/// is static and returns AssetType.
		/// </summary>
		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<AssetType> ("Select * from AssetType where ast_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public static List<AssetType> GetAll ()
		{
			// The table has no farm column, so this reads every type, sorted by name.
			return Database.Instance.Query<AssetType> ("Select * from AssetType order by ast_name");
		}

		public static AssetType GetById (int id)
		{
			var list = Database.Instance.Query<AssetType> ("Select * from AssetType where ast_id = ?", id);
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
