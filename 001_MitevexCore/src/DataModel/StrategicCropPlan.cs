/*
 * Row class for a farm's yearly strategic crop plans, keyed by sys_row_id, with a lookup by scp_id
 * and a per-farm list.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A farm's strategic crop plan for one year.
	/// </summary>
	public class StrategicCropPlan : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int scp_id { get; set; }
		public int scp_frm_id { get; set; }
		/// <summary>
		/// Nullable, and SQLite sorts nulls lowest, so in GetAll's descending order plans with no
		/// year come last.
		/// </summary>
		public int? scp_year { get; set; }

		public StrategicCropPlan ()
		{
		}

		public IDataModel Get (int id)
		{
			// Matches scp_id, which is not the key, so the first of any rows sharing it is
			// returned; null when none match.
			var list = Database.Instance.Query<StrategicCropPlan> ("Select * from StrategicCropPlan where scp_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		/// <summary>
		/// The farm's plans, newest year first.
		/// </summary>
		public static List<StrategicCropPlan> GetAll (int farmId)
		{
			return Database.Instance.Query<StrategicCropPlan> ("Select * from StrategicCropPlan where scp_frm_id = ? order by scp_year desc", farmId);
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
