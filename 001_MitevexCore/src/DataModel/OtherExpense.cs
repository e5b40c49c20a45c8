/*
 * Maps an OtherExpense row, keyed by exp_id, that holds a cost per acre or per hour, with hours,
 * acres or area, for a field and crop year. It also lists one field's expenses for a year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class OtherExpense : IDataModel
	{
		#region Members
		#endregion

		#region Properties
		[PrimaryKey]
		public int exp_id { get; set; }
		public int? exp_fld_id { get; set; }
		public int? exp_crop_year { get; set; }
		public string exp_type { get; set; }
		public string exp_description { get; set; }
		public decimal? exp_cost_acre { get; set; }
		public string exp_invoice_id { get; set; }
		public DateTime? exp_date { get; set; }
		public string exp_expense_type { get; set; }
		public int? exp_second_crop { get; set; }
		public string exp_detail_comments { get; set; }
		public int? exp_fpl_id { get; set; }
		public int? exp_fme_id { get; set; }
		public decimal? exp_cost_hour { get; set; }
		public decimal? exp_hours { get; set; }
		public decimal? exp_acres { get; set; }
		/// <summary>
		/// sys_row_id is an ordinary column here; exp_id carries the key attribute.
		/// </summary>
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public decimal? exp_area { get; set; }
		public string exp_cost_area_unit { get; set; }
		public long? exp_ssn_id { get; set; }
		public long? exp_snm_id { get; set; }
		#endregion

		#region Constructors
		public OtherExpense ()
		{
		}
		#endregion

		#region Methods
		public IDataModel Get(int id)
		{
			// Returns null when no expense has this exp_id.
			return Database.Instance.Query<OtherExpense> ("Select * from OtherExpense where exp_id = ?", id).FirstOrDefault ();
		}

		/// <summary>
		/// Keeps only rows with exp_type 'A' and sorts them by exp_date, newest first. SQLite
		/// orders nulls lowest, so undated expenses come last. Rows with a null exp_fld_id or
		/// exp_crop_year never match, since a comparison with null is not true.
		/// </summary>
		public static List<OtherExpense> GetAllByFieldIdAndCropYear(int fieldId, int cropYear)
		{
			return Database.Instance.Query<OtherExpense> ("Select * from OtherExpense where exp_fld_id = ? and exp_crop_year = ? and exp_type = 'A' order by exp_date desc", fieldId, cropYear);
		}

		public void Insert()
		{
			Database.Instance.Insert (this);
		}

		public void Update()
		{
			Database.Instance.Update (this);
		}

		public void Delete()
		{
			Database.Instance.Delete (this);
		}
		#endregion
	}
}
