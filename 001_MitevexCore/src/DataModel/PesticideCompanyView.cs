/*
 * Maps PesticideCompanyView rows, each pairing a pcv_pst_id with a pcv_cmp_id, and checks whether
 * a given pair exists.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class PesticideCompanyView : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int pcv_pst_id { get; set; }

        public int pcv_cmp_id { get; set; }


        public PesticideCompanyView()
        {

        }

        #region IDataModel Implementation
        /// <summary>
        /// Returns null for any id because a row is identified by the pair; use the two-argument
        /// overload.
        /// </summary>
        public IDataModel Get(int id)
        {
            return null;
        }

        /// <summary>
        /// Returns null when the pesticide and company pair has no row.
        /// </summary>
        public IDataModel Get(int id, int cmpId)
        {
            return Database.Instance.Query<PesticideCompanyView>("Select * from PesticideCompanyView where pcv_pst_id = ? and pcv_cmp_id = ? ", id, cmpId).FirstOrDefault();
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
        /// Declared with new, so it runs only on a PesticideCompanyView-typed reference. The key
        /// columns are not shown in the text.
        /// </summary>
        public new string ToString()
        {
            return String.Format("pcv_pst_id = {0}, pcv_cmp_id = {1}", pcv_pst_id, pcv_cmp_id);
        }
        #endregion
    }
}
