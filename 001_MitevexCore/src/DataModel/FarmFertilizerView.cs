/*
 * Maps a FarmFertilizerView row, keyed by a Guid. It offers a lookup by ffv_id plus insert, update
 * and delete through the shared Database instance.
 */
using System;
using System.Linq;
using SQLite;
using System.Linq.Expressions;

namespace Mitevex.Core.DataModel
{
    /// <summary>
    /// Extension of the FarmFertilizer object to represented the view.
    /// </summary>
    public class FarmFertilizerView : IDataModel
    {
        #region Public Attributes

        /// <summary>
        /// The Guid is the table key used by Update and Delete, while Get looks rows up by ffv_id
        /// instead.
        /// </summary>
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int ffv_id { get; set; }
        public int ffv_prd_id { get; set; }
        public int ffv_frm_id { get; set; }
        public bool? ffv_not_in_qblender { get; set; }
        /// <summary>
        /// Nullable, so a missing density is stored as null rather than 0.
        /// </summary>
        public decimal? ffv_density { get; set; }
        public int? ffv_blend_order { get; set; }

        #endregion 
        #region Functions
        public IDataModel Get(int id)
        {

            // Returns null when no row has the id.
            return Database.Instance.Query<FarmFertilizerView>("Select * from FarmFertilizerView where ffv_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Writes the object as it stands; this method assigns no key.
        /// </summary>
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
