/*
 * Maps Disease rows of Database.Instance and adds two report-driven lists for one farm. Each joins
 * diseases to FieldReportDisease by name rather than by id, then to FieldReport, and restricts
 * reports to fields whose FieldDetail row belongs to the farm. GetRecent keeps diseases seen
 * within a time window and removes repeated names in memory. GetFrequent keeps diseases reported
 * more often than a threshold. Neither these lists nor GetAll filter on dis_deleted.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class Disease : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int dis_id{ get; set; }
		public int dis_cmp_id{ get; set; }
		public string dis_name{ get; set; }
		public int? dis_deleted{ get; set; }

		public Disease ()
		{
		}

		#region Disease Queries

		public IDataModel Get (int id)
		{
			//not implemented
			return null;
		}

		public IDataModel Get (int id, int cmpId)
		{

			var item = Database.Instance.Query<Disease> ("Select * from Disease where dis_id = ? and dis_cmp_id = ?", id, cmpId);
			return item.Count > 0 ? item [0] : null;
		}

		public static List<Disease> GetAll (int cmpId)
		{
			var list = Database.Instance.Query<Disease> ("Select * from Disease where dis_cmp_id = ?", cmpId);
			return list;
		}

		public static List<Disease> GetRecent (int WithinDays, int cmpId, int farmId)
		{
			// WithinDays is subtracted from the current local time: with 7, only reports dated
			// after exactly seven days ago count.
			var dateSince = DateTime.Now.AddDays (-Convert.ToDouble (WithinDays));
			var list = Database.Instance.Query<Disease> ("Select d.dis_id, d.dis_name, MAX(frp_date) as frp_date from Disease d "
			+ " join FieldReportDisease frd on d.dis_name = frd.dis_identification "
			+ " join FieldReport fr on frd.frp_id = fr.frp_id "
			+ " where fr.frp_fld_id in (select fld_id from FieldDetail where fld_frm_id = ?) "
			+ " and fr.frp_date > ? and dis_cmp_id = ? "
			+ " group by d.dis_id, d.dis_name "
			+ " order by frp_date desc", farmId, dateSince, cmpId);

			// get rid of duplicates since this query was changed to join by name instead of id
			var newlist = new List<Disease> ();
			// Rows arrive newest report first, so the first row kept for each dis_name is the one
			// with the latest report. For example, two ids named the same with reports three and
			// five days old yield only the three-day one. The scan is quadratic in the row count.
			foreach (var item in list) {
				if (newlist.FirstOrDefault (x => x.dis_name == item.dis_name) == null) {
					newlist.Add (item);
				}
			}

			return newlist;
		}

		public static List<Disease> GetFrequent (int MinFrequency, int cmpId, int farmId)
		{
			// Counts joined report rows per disease id and keeps those with a count strictly above
			// MinFrequency: a threshold of 2 needs at least 3 reports. dis_deleted is returned as
			// null for every row. Rows are sorted most frequent first.
			var list = Database.Instance.Query<Disease> ("Select d.dis_id, d.dis_cmp_id, d.dis_name, COUNT(d.dis_id) as total, "
			+ " null as dis_deleted" //this query is needed to join on name instead of id, since some may have different ids  
			+ " from Disease d "
			+ " join FieldReportDisease dis on d.dis_name = dis.dis_identification "
			+ " join FieldReport fr on dis.frp_id = fr.frp_id "
			+ " where fr.frp_fld_id in (select fld_id from FieldDetail where fld_frm_id = ?) "
			+ " and dis_cmp_id = ? "
			+ " group by d.dis_id, d.dis_cmp_id, d.dis_name"
			+ " having total > ?"
			+ " order by total desc", farmId, cmpId, MinFrequency);
			return list;
		}


		#endregion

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

		public string ToString ()
		{
			return string.Format ("dis_id = {0}, dis_cmp_id = {1}, dis_name = {2}, dis_deleted = {3} ", 
				dis_id,
				dis_cmp_id,
				dis_name,
				dis_deleted);
		}
	}

}
