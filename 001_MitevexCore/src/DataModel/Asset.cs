/*
 * Maps the Asset table to a row class and wraps its queries. Lookups by id, by farm and by group
 * run through Database.Instance with ? parameters, and Insert, Update and Delete hand the row
 * itself to the same object.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A fleet vehicle or machine of the farm, with its group, type, make and icon.
	/// </summary>
	public class Asset : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		/// <summary>
		/// as_id is the table key, so Get by as_id finds at most one row.
		/// </summary>
		[PrimaryKey]
		public Int32 as_id { get; set; }
		public Int32 as_frm_id { get; set; }
		public Int32 as_ass_id { get; set; }
		public Int32 as_ag_id { get; set; }
		public String as_name { get; set; }
		public String as_serialNumber { get; set; }
		public String as_vIN { get; set; }
		public String as_makeCode { get; set; }
		public Int32 as_typeID { get; set; }
		public Int32 as_iconID { get; set; }
		public Int32 as_unitCost { get; set; }

		public Asset ()
		{
		}

		/// <summary>
		/// Does not read this instance's fields; it returns the row with the given id, or null when
		/// none is stored.
		/// </summary>
		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<Asset> ("Select * from Asset where as_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// The farm's assets sorted by name, or an empty list when the farm has none.
		/// </summary>
		public static List<Asset> GetAll (int farmId)
		{
			return Database.Instance.Query<Asset> ("Select * from Asset where as_frm_id = ? order by as_name", farmId);
		}

		/// <summary>
		/// Filters on as_ag_id and sorts by name, like GetAll.
		/// </summary>
		public static List<Asset> GetByGroupId (int groupId)
		{
			return Database.Instance.Query<Asset> ("Select * from Asset where as_ag_id = ? order by as_name", groupId);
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
