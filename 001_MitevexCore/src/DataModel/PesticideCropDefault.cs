/*
 * Maps PesticideCropDefault rows that hold limits such as phi days, rei hours, min and max rates
 * and per-season maximums for a pcd_pst_id, pcd_cmp_id, pcd_cct_id and country. It looks up the
 * row that applies to a pesticide, either alone or together with a crop.
 */
using SQLite;
using System;
using System.Collections.Generic;

namespace Mitevex.Core.DataModel
{
    public class PesticideCropDefault : IDataModel
    {
        #region Members
        #endregion

        #region Properties
        /// <summary>
        /// sys_row_id is the key; pcd_id is a plain column that Get searches on.
        /// </summary>
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int pcd_id { get; set; }

        public int pcd_pst_id { get; set; }

        public int pcd_cmp_id { get; set; }

        public int pcd_cct_id { get; set; }

        public string pcd_country { get; set; }

        public decimal? pcd_phi_days { get; set; }

        public decimal? pcd_rei_hours { get; set; }

        public decimal? pcd_min_rate { get; set; }

        public decimal? pcd_min_max_rate { get; set; }

        public decimal? pcd_max_rate { get; set; }

        public string pcd_rate_units { get; set; }

        public int? pcd_max_applications { get; set; }

        public decimal? pcd_max_rate_per_season { get; set; }

        public decimal? pcd_max_ai_per_season { get; set; }

        public DateTime pcd_active_date { get; set; }

        public DateTime pcd_expiry_date { get; set; }
        #endregion

        #region Constructors
        public PesticideCropDefault()
        { }
        #endregion

        #region IDataModel Implementation
        /// <summary>
        /// Returns null when nothing is found.
        /// </summary>
        public IDataModel Get(int id)
        {
            List<PesticideCropDefault> lstPesticides = Database.Instance.Query<PesticideCropDefault>("Select * from PesticideCropDefault where pcd_id = ?", id);

			if (lstPesticides != null && lstPesticides.Count > 0)
				return lstPesticides [0];
			else
				return null;
        }

        /// <summary>
        /// Only rows whose pcd_expiry_date is after SQLite's datetime('now') count. pcd_active_date
        /// is not checked, so a row that starts later is still found. With several matches, the
        /// first row the query lists is returned, since there is no ORDER BY; the result is null
        /// when none match.
        /// </summary>
        public static PesticideCropDefault GetByPstIdAndCropId(int pstId, int cctId)
        {
            List<PesticideCropDefault> lstPesticides = Database.Instance.Query<PesticideCropDefault>("Select * from PesticideCropDefault where pcd_pst_id = ? and pcd_cct_id = ? and pcd_expiry_date > datetime('now')", pstId, cctId);

            if (lstPesticides != null && lstPesticides.Count > 0)
                return lstPesticides[0];
            else
                return null;
        }

        /// <summary>
        /// Looks only at rows for the pesticide whose expiry is still ahead and that pass the
        /// pcd_rei_hours test against the subquery. The first such row is returned, or null.
        /// </summary>
        public static PesticideCropDefault GetByPstId(int pstId)
        {
            List<PesticideCropDefault> lstPesticides = Database.Instance.Query<PesticideCropDefault>("Select * from PesticideCropDefault a where pcd_pst_id = ? and pcd_expiry_date > datetime('now') and pcd_rei_hours = (select MAX(pcd_rei_hours) from PesticideCropDefault b where b.pcd_pst_id = a.pcd_pst_id and pcd_expiry_date > datetime('now') and b.pcd_id = a.pcd_id)", pstId);

            if (lstPesticides != null && lstPesticides.Count > 0)
                return lstPesticides[0];
            else
                return null;
        }

        public void Insert()
        {
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            Database.Instance.Update(this);
        }

        public void Delete()
        {
            Database.Instance.Delete(this);
        }
        #endregion
    }
}
