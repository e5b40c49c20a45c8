/*
 * Maps PesticideApplicationActual rows, keyed by pta_id, which name the product and product group
 * as text instead of the pta_pst_id reference that PesticideApplication uses. Get fetches one row
 * and GetByFieldIdAndCropYear returns a field's rows for one crop year, both through
 * Database.Instance.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class PesticideApplicationActual : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		/// <summary>
		/// The caller assigns pta_id, because Insert here sets no key before writing.
		/// </summary>
		[PrimaryKey]
		public int pta_id { get; set; }
		public int? pta_crop_year { get; set; }
		public int? pta_frm_id { get; set; }
		public int? pta_fld_id { get; set; }
		public DateTime? pta_date { get; set; }
		public string pta_product { get; set; }
		public string pta_product_group { get; set; }
		public double? pta_rate { get; set; }
		public string pta_units { get; set; }
		public string pta_stage { get; set; }
		public string pta_comments { get; set; }

		/// <summary>
		/// Returns null when no row has this pta_id.
		/// </summary>
		public IDataModel Get( int id )
		{
			return Database.Instance.Query<PesticideApplicationActual>( "Select * from PesticideApplicationActual where pta_id = ?", id ).FirstOrDefault();
		}

		public static List<PesticideApplicationActual> GetByFieldIdAndCropYear( int FieldId, int CropYear )
		{
			// No pta_type filter applies here. Rows whose field or crop year is NULL never match,
			// and an empty list means no rows exist for that pair.
			return Database.Instance.Query<PesticideApplicationActual>( "Select * from PesticideApplicationActual where pta_fld_id = ? and pta_crop_year = ?", FieldId, CropYear );
		}

		public void Insert()
		{
			Database.Instance.Insert( this );
		}

		public void Update()
		{
			Database.Instance.Update( this );
		}

		public void Delete()
		{
			Database.Instance.Delete( this );
		}

		public string ToString()
		{
			return string.Format( "pta_id = {0}, pta_crop_year = {1}, pta_frm_id = {2}, pta_fld_id = {3}, pta_date = {4}, pta_product = {5}, pta_product_group = {6}, pta_rate = {7}, pta_units = {8}, pta_stage = {9}, pta_comments = {10} ", pta_id, pta_crop_year, pta_frm_id, pta_fld_id, pta_date, pta_product, pta_product_group, pta_rate, pta_units, pta_stage, pta_comments );
		}
	}
}
