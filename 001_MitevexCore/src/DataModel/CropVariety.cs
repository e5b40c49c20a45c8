/*
 * Maps CropVariety rows of Database.Instance and reads them per company, mostly by joining to
 * CropSubType and CodeCropType so callers can filter by a subtype or crop type name instead of an
 * id. Plain list queries skip rows whose cvr_deleted is set and sort by cvr_name. The two label
 * queries return partly filled objects whose cvr_name holds "variety (subtype)" text rather than
 * the stored name, so those objects should not be written back. Insert, Update and Delete pass the
 * object to the database, which keys the row on sys_row_id.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	public class CropVariety : IDataModel, ISearchable
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int cvr_id{ get; set; }
		public int? cvr_cst_id{ get; set; }
		public int cvr_cmp_id{ get; set; }
		public int? cvr_smf_id{ get; set; }
		public string cvr_name{ get; set; }
		public string cvr_deleted{ get; set; }
		public string cvr_trait{ get; set; }
		public int? cvr_frm_id{ get; set; }

		public int Id {
			get { return 0; } //just some default
		}

		public string DisplayValue1 {
			get { return cvr_name; }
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



		public CropVariety ()
		{
		}

		public IDataModel Get (int id)
		{
			//this needs the company id. not implemented right now
			return null;
		}

		public IDataModel Get (int id, int cmpId)
		{

			// Unlike the list queries, this lookup does not check cvr_deleted, so a deleted
			// variety is still returned.
			var item = Database.Instance.Query<CropVariety> ("Select * from CropVariety where cvr_id = ? and cvr_cmp_id = ?", id, cmpId);
			return item.Count > 0 ? item [0] : null;
		}

		public static List<CropVariety> GetAll (int cmpId)
		{
			var list = Database.Instance.Query<CropVariety> ("Select * from CropVariety where cvr_cmp_id = ? and cvr_deleted is null order by cvr_name", cmpId);
			return list;            
		}

		public static List<CropVariety> GetAllOnCropSubTypeId (int cstId, int cmpId)
		{
			var list = Database.Instance.Query<CropVariety> ("Select * from CropVariety where cvr_cst_id = ? and cvr_cmp_id = ? and cvr_deleted is null order by cvr_name", cstId, cmpId);
			return list;            
		}

		public static List<CropVariety> GetAllOnCropSubTypeName (String name, int? cctId, int cmpId)
		{
			// With a crop type id, the subtype must also hang under that CodeCropType, and every
			// joined table must belong to the company. Because subtype names can repeat across
			// crop types, for example one name under two crop types, this branch narrows the
			// result to one of them.
			if (cctId != null) {
				var list = Database.Instance.Query<CropVariety> (@"Select cvr.* from CropVariety cvr 
                                                              join CropSubType cst on cst.cst_id = cvr.cvr_cst_id
                                                              join CodeCropType cct on cst.cst_cct_id = cct.cct_id
                                                              where cst.cst_name = ? and cvr.cvr_cmp_id = ? and cst.cst_cmp_id = ? and cct.cct_cmp_id = ? and cct.cct_id = ? and cvr.cvr_deleted is null order by cvr.cvr_name",
					name,
					cmpId,
					cmpId,
					cmpId,
					cctId);
				return list;            
			} else {
				// Without a crop type id, any subtype with this name in the company matches, so
				// varieties under same-named subtypes of different crop types are all listed.
				var list = Database.Instance.Query<CropVariety> ("Select cvr.* from CropVariety cvr join CropSubType cst on cst.cst_id = cvr.cvr_cst_id where cst.cst_name = ? and cvr.cvr_cmp_id = ? and cst.cst_cmp_id = ? and cvr.cvr_deleted is null order by cvr.cvr_name", name, cmpId, cmpId);
				return list;            
			}
		}

		/// <summary>
		/// Seven placeholders are bound in order: name and cmpId three times for the first half,
		/// then farmId, name and cmpId for the second. In the second half the company is checked
		/// only on the crop type, not on the variety or the subtype.
		/// </summary>
		public static List<CropVariety> GetAllOnCodeCropTypeName (String name, int cmpId, int farmId)
		{
			// The second half adds varieties tied to this farm by cvr_frm_id, skipping deleted
			// rows. Because it is union, a variety that matches both halves is listed once. Only
			// cvr_name and cvr_id are filled in; cvr_name holds the combined
			// label, for example "Variety (SubType)".
			var list = Database.Instance.Query<CropVariety> (@"select cvr.cvr_name || ' (' || cst.cst_name || ')' cvr_name, cvr_id  from CropVariety cvr
                                                          join cropsubtype cst on cst.cst_id = cvr.cvr_cst_id
                                                          join CodeCropType cct on cst.cst_cct_id = cct.cct_id
                                                          where cct.cct_name = ? and cct_cmp_id = ? and cvr_cmp_id = ? and cst_cmp_id = ? and cst_deleted is null and cvr_deleted is null
        
                                                          union

                                                          select cvr.cvr_name || ' (' || cst.cst_name || ')' cvr_name, cvr_id from CropVariety cvr
                                                          join CropSubtype cst on cst.cst_id = cvr.cvr_cst_id
                                                          join CodeCropType cct on cst.cst_cct_id = cct.cct_id
                                                          where cvr.cvr_frm_id = ? and cct.cct_name = ? and cct.cct_cmp_id = ? and cst.cst_deleted is null and cvr.cvr_deleted is null
                                                          order by cvr_name", name, cmpId, cmpId, cmpId, farmId, name, cmpId);
			return list;            
		}

		public static List<CropVariety> GetAllByCropVarietyId (int cropVarietyId, int cmpId)
		{
			// Only cvr_name is filled, holding the combined label. distinct collapses identical
			// labels, so a company-scoped id gives at most one item, and an unknown id gives an
			// empty list.
			var list = Database.Instance.Query<CropVariety> (@"select distinct cvr.cvr_name || ' (' ||  cst.cst_name || ')' cvr_name from CropSubType cst
                                                           join CropVariety cvr on cst.cst_id=cvr.cvr_cst_id
                                                           where cvr.cvr_id= ? and cvr.cvr_cmp_id= ?", cropVarietyId, cmpId);
			return list;
		}

		public static Boolean CheckIfItsCustomSeed (int cropVarietyId)
		{
			// Looks up the id across every company and deleted rows alike, and answers true only
			// when exactly one row has it; no row, or two or more rows, both give false.
			var list = Database.Instance.Query<CropVariety> ("select * from CropVariety where cvr_id = ?", cropVarietyId);

			if (list != null && list.Count == 1) {
				return true;
			}
			return false;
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
			// Removes the row outright, keyed on sys_row_id; the list queries hide rows only
			// through cvr_deleted.
			Database.Instance.Delete (this);
		}

		public string ToString ()
		{
			return string.Format ("cvr_id = {0}, cvr_cst_id = {1}, cvr_cmp_id = {2}, cvr_smf_id = {3}, cvr_name = {4}, cvr_deleted = {5}, cvr_trait = {6}, cvr_frm_id = {7} ", 
				cvr_id,
				cvr_cst_id,
				cvr_cmp_id,
				cvr_smf_id,
				cvr_name,
				cvr_deleted,
				cvr_trait,
				cvr_frm_id);
		}
	}
}
