/*
 * Maps one FieldZoneDetail table row, keyed by zon_id, to properties named after its columns. Get
 * reads a row by that key, and Insert, Update and Delete send the whole object to
 * Database.Instance.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class FieldZoneDetail : IDataModel
	{
		#region Members
		#endregion

		#region Properties
		[PrimaryKey]
		public int zon_id { get; set; }
		public int zon_fzn_id { get; set; }
		public int zon_crop_year { get; set; }
		public string zon_code { get; set; }
		public string zon_name { get; set; }
		public decimal? zon_acres { get; set; }
		public string zon_color { get; set; }
		public decimal? zon_target_yield { get; set; }
		public string zon_description { get; set; }
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public decimal? zon_low { get; set; }
		public decimal? zon_high { get; set; }
		public decimal? zon_area { get; set; }
		#endregion

		#region Constructors
		public FieldZoneDetail ()
		{
		}
		#endregion

		#region Methods
		public IDataModel Get(int id)
		{
			// Returns null when no row has this zon_id.
			return Database.Instance.Query<FieldZoneDetail> ("Select * from FieldZoneDetail where zon_id = ?", id).FirstOrDefault ();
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

		/// <summary>
		/// Hides object.ToString rather than overriding it, so it runs only through a
		/// FieldZoneDetail-typed reference. zon_area is not in the text, and sys_row_version, a
		/// byte array, prints as its type name rather than its bytes.
		/// </summary>
		public new string ToString()
		{
			return String.Format ("zon_id = {0}, zon_fzn_id = {1}, zon_crop_year = {2}, zon_code = {3}, zon_name = {4}, zon_acres = {5}, zon_color = {6}, zon_target_yield = {7}, zon_description = {8}, sys_row_id = {9}, sys_row_version = {10}, zon_low = {11}, zon_high = {12} ", zon_id, zon_fzn_id, zon_crop_year, zon_code, zon_name, zon_acres, zon_color, zon_target_yield, zon_description, sys_row_id, sys_row_version, zon_low, zon_high);
		}
		#endregion
	}
}
