/*
 * Row class for the FarmImplement table, keyed by impl_id, with a per-farm list sorted by name.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// An implement (tool pulled or carried by a machine) of the farm, with its unit cost.
	/// </summary>
	public class FarmImplement : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public int impl_id { get; set; }
		public int impl_frm_id { get; set; }
		public string impl_name { get; set; }
		public int impl_unitCost { get; set; }
		/// <summary>
		/// GetAll does not filter on this flag, so retired implements are listed with the others.
		/// </summary>
		public bool impl_isRetired { get; set; }
		/// <summary>
		/// Plain DateTime, so an unset time holds DateTime.MinValue.
		/// </summary>
		public DateTime impl_updateUTC { get; set; }

		public FarmImplement ()
		{
		}

		/// <summary>
		/// Does not read this instance's fields; it returns null when no row has the id.
		/// </summary>
		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<FarmImplement> ("Select * from FarmImplement where impl_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public static List<FarmImplement> GetAll (int farmId)
		{
			return Database.Instance.Query<FarmImplement> ("Select * from FarmImplement where impl_frm_id = ? order by impl_name", farmId);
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
