/*
 * Maps CropSubType rows of the database held in Database.Instance, which must be set through
 * Database.SetInstance before any method here runs. Reads are scoped to one company through
 * parameterized queries. The list queries drop rows whose cst_deleted is set and sort by cst_name,
 * while Get(id, cmpId) returns a row whether or not it is deleted. Insert, Update and Delete hand
 * the object itself to the database, which identifies the row by sys_row_id, the PrimaryKey
 * column. For ISearchable, only DisplayValue1 carries data, taken from cst_name.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	public class CropSubType : IDataModel, ISearchable
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int cst_id{ get; set; }
		public int? cst_cct_id{ get; set; }
		public int cst_cmp_id{ get; set; }
		public string cst_name{ get; set; }
		public string cst_deleted{ get; set; }
		public string cst_california_code{ get; set; }
		public string cst_sask_crop_ins_code{ get; set; }

		/// <summary>
		/// Every instance reports 0 here, so Id cannot tell two subtypes apart; cst_id holds the
		/// row's own number.
		/// </summary>
		public int Id {
			get { return 0; } //just some default
		}

		public string DisplayValue1 {
			get { return cst_name; }
		}

		public string DisplayValue2 {
			get { return "" ; }
		}

		public string DisplayValue3 {
			get { return "" ; }
		}

		public DateTime? SearchDate {
			get { return null ; }
		}

		public CropSubType ()
		{
		}

		public IDataModel Get (int id)
		{
			//not implemented
			return null;
		}

		public IDataModel Get (int id, int cmpId)
		{
			var item = Database.Instance.Query<CropSubType> ("Select * from CropSubType where cst_id = ? and cst_cmp_id = ? ", id, cmpId);
			// Returns null when no row matches, since the count is checked before the first
			// element is read.
			return item.Count > 0 ? item [0] : null;
		}

		public static List<CropSubType> GetAll (int cmpId)
		{
			var list = Database.Instance.Query<CropSubType> ("Select * from CropSubType where cst_cmp_id = ? and cst_deleted is null order by cst_name", cmpId);
			return list;            
		}

		public static List<CropSubType> GetAllOnCodeCropTypeId (int cctId, int cmpId)
		{
			var list = Database.Instance.Query<CropSubType> ("Select * from CropSubType where cst_cct_id = ? and cst_cmp_id = ? and cst_deleted is null order by cst_name", cctId, cmpId);
			return list;            
		}

		public static List<CropSubType> GetAllOnCodeCropName (String name, int cmpId)
		{
			// Filters by the crop type's name rather than its id. cmpId is bound twice, so both
			// the subtype and the joined CodeCropType must belong to the company. A name shared by
			// several crop types within one company returns the subtypes of all of them, merged
			// into one list sorted by cst_name.
			var list = Database.Instance.Query<CropSubType> ("Select st.* from CropSubType st join CodeCropType cct on st.cst_cct_id = cct.cct_id where cct.cct_name = ? and cst_cmp_id = ? and cct_cmp_id = ? and cst_deleted is null order by st.cst_name", name, cmpId, cmpId);
			return list;            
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

		public string ToString ()
		{
			return string.Format ("cst_id = {0}, cst_cct_id = {1}, cst_cmp_id = {2}, cst_name = {3}, cst_deleted = {4}, cst_california_code = {5}, cst_sask_crop_ins_code = {6} ", 
				cst_id,
				cst_cct_id,
				cst_cmp_id,
				cst_name,
				cst_deleted,
				cst_california_code,
				cst_sask_crop_ins_code);
		}
	}
}
