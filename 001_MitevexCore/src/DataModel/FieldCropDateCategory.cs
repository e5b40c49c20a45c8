/*
 * Maps a crop-date category scoped to a company and a crop type, with a description, order and
 * deleted flag. Categories are listed per company or per company and crop type, always sorted by
 * fca_order. They are saved through the shared Database instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System.Linq.Expressions;
using Xamarin.Forms;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
    public class FieldCropDateCategory : IDataModel
    {
        #region Public Attributes
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        [PrimaryKey]
        public int fca_id { get; set; }
        public int fca_cct_id { get; set; }
        public int fca_cmp_id { get; set; }
        public string fca_description { get; set; }
        public int fca_order { get; set; }
        /// <summary>
        /// Neither list query filters on this flag, so categories marked deleted are still
        /// returned.
        /// </summary>
        public bool fca_deleted { get; set; }
        #endregion
        #region Functions
        public IDataModel Get(int id)
        {

            // Returns null when no row has the id.
            return Database.Instance.Query<FieldCropDateCategory>("Select * from FieldCropDateCategory where fca_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns every category for the company in fca_order, whatever its crop type.
        /// </summary>
        public static List<FieldCropDateCategory> GetAll(int cmpId)
        {

            return Database.Instance.Query<FieldCropDateCategory>("Select * from FieldCropDateCategory where fca_cmp_id = ? order by fca_order", cmpId);
        }

        /// <summary>
        /// Narrows GetAll to one crop type; both ids must match.
        /// </summary>
        public static List<FieldCropDateCategory> GetForCropType(int cmpId, int cctId)
        {

            return Database.Instance.Query<FieldCropDateCategory>("Select * from FieldCropDateCategory where fca_cmp_id = ? and fca_cct_id = ? order by fca_order", cmpId, cctId);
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
        #region Overrides
        /// <summary>
        /// Lists every column, including the deleted flag, as name = value pairs.
        /// </summary>
        public String ToString()
        {
            return string.Format(
                "fca_id = {0}, fca_cct_id = {1}, fca_cmp_id = {2}, fca_description = {3}, fca_order = {4}, fca_deleted = {5} "
                , fca_id, fca_cct_id, fca_cmp_id, fca_description, fca_order, fca_deleted);
        }


        #endregion
    }

}
