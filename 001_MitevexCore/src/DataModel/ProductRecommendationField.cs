/*
 * Maps a ProductRecommendationField row, keyed by prf_id, that ties a prf_frp_id to a field and
 * crop year with acres, area, status and an optional prf_pad_id. Lookups return one row or all
 * rows by prf_frp_id, by that id together with field and year, or by prf_pad_id. Writes go through
 * Database.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class ProductRecommendationField:IDataModel
	{
		public ProductRecommendationField ()
		{
		}


		#region Public Properties

		/// <summary>
		/// sys_row_id is a plain column here; prf_id carries the key attribute.
		/// </summary>
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		[PrimaryKey]
		public int prf_id { get; set; }
		public int prf_frp_id { get; set; }
		public int prf_fld_id { get; set; }
		public int prf_crop_year { get; set; }
		public decimal? prf_acres { get; set; }
		public decimal? prf_area { get; set; }
		public int? prf_second_crop { get; set; }
		public string prf_status { get; set; }
		public int? prf_pad_id { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Copies every argument to its property. prf_area is not a parameter, so it stays null
		/// after this constructor.
		/// </summary>
		public ProductRecommendationField(int prf_id, int prf_frp_id, int prf_fld_id, int prf_crop_year, decimal? prf_acres, int? prf_second_crop, string prf_status, int? prf_pad_id, Guid sys_row_id, byte[] sys_row_version)
		{
			this.prf_id = prf_id;
			this.prf_frp_id = prf_frp_id;
			this.prf_fld_id = prf_fld_id;
			this.prf_crop_year = prf_crop_year;
			this.prf_acres = prf_acres;
			this.prf_second_crop = prf_second_crop;
			this.prf_status = prf_status;
			this.prf_pad_id = prf_pad_id;
			this.sys_row_id = sys_row_id;
			this.sys_row_version = sys_row_version;
		}

		#endregion

		#region Public Methods

		public IDataModel Get (int id)
		{
			// Returns null when no row has this prf_id.
			return Database.Instance.Query<ProductRecommendationField> ("Select * from ProductRecommendationField where prf_id = ?", id).FirstOrDefault ();
		}

		/// <summary>
		/// Requires all three columns to match. No ORDER BY is given, so when several rows match,
		/// which one comes first is up to the database; the result is null when nothing matches.
		/// </summary>
		public static ProductRecommendationField GetFirstByReportIdFieldIdAndCropYear (int frpId, int fldId, int cropYear)
		{
			List<ProductRecommendationField> prfs = Database.Instance.Query<ProductRecommendationField> ("Select * from ProductRecommendationField where prf_frp_id = ? and prf_fld_id = ? and prf_crop_year = ?", frpId, fldId, cropYear);

			if (prfs != null && prfs.Count > 0){
				return prfs [0];
			} else
				return null;
		}

		/// <summary>
		/// Runs the same query as GetByReportId and keeps only the first row, with the same
		/// unordered choice. The result is null when the list is null or empty.
		/// </summary>
		public static ProductRecommendationField GetFirstByReportId (int frpId)
		{
			List<ProductRecommendationField> prfs = Database.Instance.Query<ProductRecommendationField> ("Select * from ProductRecommendationField where prf_frp_id = ? ", frpId);

			if (prfs != null && prfs.Count > 0){
				return prfs [0];
			} else
				return null;
		}

		public static List<ProductRecommendationField> GetByReportId (int frpId)
		{
			List<ProductRecommendationField> prfs = Database.Instance.Query<ProductRecommendationField> ("Select * from ProductRecommendationField where prf_frp_id = ? ", frpId);

			return prfs;
		}

		/// <summary>
		/// Rows with a null prf_pad_id are never returned, because equality with null is not true.
		/// </summary>
		public static List<ProductRecommendationField> GetByProductApplicationId (int padId)
		{
			return Database.Instance.Query<ProductRecommendationField> ("Select * from ProductRecommendationField where prf_pad_id = ? ", padId);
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

		/// <summary>
		/// Declared with new, so only ProductRecommendationField-typed calls reach it. prf_area is
		/// not part of the text.
		/// </summary>
		public new string ToString ()
		{
			return string.Format ("prf_id = {0}, prf_frp_id = {1}, prf_fld_id = {2}, prf_crop_year = {3}, prf_acres = {4}, prf_second_crop = {5}, prf_status = {6}, prf_pad_id = {7}, sys_row_id = {8}, sys_row_version = {9} ", prf_id, prf_frp_id, prf_fld_id, prf_crop_year, prf_acres, prf_second_crop, prf_status, prf_pad_id, sys_row_id, sys_row_version);

		}
		#endregion
	}
}
