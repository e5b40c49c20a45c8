using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A weed of a crop company's list (company -1 holds the common list with the latin names).
	/// </summary>
	public class Weed : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int wed_id { get; set; }
		public int wed_cmp_id { get; set; }
		public string wed_name { get; set; }
		public string wed_description { get; set; }
		public string wed_latin_name { get; set; }
		public int? wed_deleted { get; set; }

		public Weed ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<Weed> ("Select * from Weed where wed_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public static List<Weed> GetAll (int cmpId)
		{
			return Database.Instance.Query<Weed> ("Select * from Weed where wed_cmp_id = ?", cmpId);
		}

		/// <summary>
		/// Weeds reported on this farm's fields in strictly more than MinFrequency reports, most
		/// frequent first. Reports are matched by weed name.
		/// </summary>
		public static List<Weed> GetFrequent (int MinFrequency, int farmId, int cmpId)
		{
			return Database.Instance.Query<Weed> ("Select w.wed_id, w.wed_cmp_id, w.wed_name, w.wed_description, w.wed_latin_name, COUNT(w.wed_id) as total from Weed w " +
				" join FieldReportWeed frw on w.wed_name = frw.wed_name " +
				" join FieldReport fr on frw.frp_id = fr.frp_id " +
				" where fr.frp_fld_id in (select fld_id from FieldDetail where fld_frm_id = ?) " +
				" and w.wed_cmp_id = ? " +
				" group by w.wed_id, w.wed_cmp_id, w.wed_name, w.wed_description, w.wed_latin_name " +
				" having total > ? order by total desc", farmId, cmpId, MinFrequency);
		}

		/// <summary>
		/// Weeds reported on this farm's fields within the last WithinDays days, newest first.
		/// </summary>
		public static List<Weed> GetRecent (int WithinDays, int farmId, int cmpId)
		{
			DateTime startTime = DateTime.Now.AddDays (-Convert.ToDouble (WithinDays));
			return Database.Instance.Query<Weed> ("Select w.wed_id, w.wed_cmp_id, w.wed_name, w.wed_description, w.wed_latin_name, MAX(frp_date) as frp_date from Weed w " +
				" join FieldReportWeed frw on w.wed_name = frw.wed_name " +
				" join FieldReport fr on frw.frp_id = fr.frp_id " +
				" where fr.frp_fld_id in (select fld_id from FieldDetail where fld_frm_id = ?) " +
				" and fr.frp_date > ? and w.wed_cmp_id = ? " +
				" group by w.wed_id, w.wed_cmp_id, w.wed_name, w.wed_description, w.wed_latin_name " +
				" order by frp_date desc", farmId, startTime, cmpId);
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
