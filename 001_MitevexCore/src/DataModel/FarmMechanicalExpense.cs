/*
 * Maps a per-farm mechanical expense with an optional cost and cost unit. It can be read by key or
 * listed by farm in name order, and is written through the shared Database instance.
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
	/// <summary>
	/// Represents the farm mechanical expense object from the database.
	/// </summary>
    public class FarmMechanicalExpense : IDataModel
	{
        #region Public Attributes
        [PrimaryKey]
        public int fme_id { get; set; }
        public int fme_frm_id { get; set; }
        public string fme_name { get; set; }
        /// <summary>
        /// GetByFarmId does not filter on this flag, so rows marked deleted are still listed.
        /// </summary>
        public bool fme_deleted { get; set; }
        public decimal? fme_cost { get; set; }
        public string fme_cost_unit { get; set; }
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }


        #endregion 
        #region Functions
        public IDataModel Get(int id)
        {

            // Returns null when no row has the id.
            return Database.Instance.Query<FarmMechanicalExpense>("Select * from FarmMechanicalExpense where fme_id = ?", id).FirstOrDefault();
        }

		/// <summary>
		/// Returns rows sorted by fme_name, and an empty list rather than null when the farm has
		/// none.
		/// </summary>
		public static List<FarmMechanicalExpense> GetByFarmId (int id) {
			List<FarmMechanicalExpense> results = Database.Instance.Query<FarmMechanicalExpense> ("Select * from FarmMechanicalExpense where fme_frm_id = ? order by fme_name", id).ToList ();

			if (results.Count > 0)  {
				return results;
			}

			return new List<FarmMechanicalExpense> ();
		}

        /// <summary>
        /// Inserts with whatever fme_id the object holds; no key is generated here.
        /// </summary>
        public void Insert()
        {

            Database.Instance.Insert(this);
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
