/*
 * Maps weed rows that belong to a FieldReport through frp_id. It lists a report's weeds ordered by
 * wed_rating, and Insert assigns each new row its wed_id from Database.GetNextNegativeId before
 * writing it.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public partial class FieldReportWeed : IDataModel
    {
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        /// <summary>
        /// id is a plain column separate from the key wed_id; lookups here use wed_id and frp_id.
        /// </summary>
        public int id { get; set; }
        public int frp_id { get; set; }
        public string wed_name { get; set; }
        public string wed_rating { get; set; }
        public string wed_comment { get; set; }
        [PrimaryKey]
        public int wed_id { get; set; }

        #region Constructors

        public FieldReportWeed()
        {
        }


        #endregion

        #region Accessors

        public IDataModel Get(int id)
        {
            // Returns null when no row has this wed_id.
            var list = Database.Instance.Query<FieldReportWeed>("Select * from FieldReportWeed where wed_id = ?", id);
            if (list.Count > 0)
                return list[0];
            else
                return null;
        }

        /// <summary>
        /// Ranks wed_rating from Very High (1) to Very Low (5), then orders by wed_name. A rating
        /// outside those exact strings maps to NULL and sorts ahead of them. Example: Low/thistle,
        /// Very High/wild oat and Low/kochia return wild oat, kochia, thistle.
        /// </summary>
        public static List<FieldReportWeed> GetAllByFieldReportId(int Id)
        {
            var sql =
                String.Format(
                    "Select * from FieldReportWeed where frp_id = ? " +
                    "order by CASE wed_rating WHEN 'Very High' THEN 1 WHEN 'High' THEN 2 WHEN 'Medium' THEN 3 WHEN 'Low' THEN 4 WHEN 'Very Low' THEN 5 END, wed_name");
            return Database.Instance.Query<FieldReportWeed>(sql, Id);
        }
        #endregion

        #region Database Acessors

        /// <summary>
        /// Assigns wed_id from GetNextNegativeId immediately before the insert, overwriting any id
        /// already on the object, so the new id can be read from wed_id afterwards.
        /// </summary>
        public void Insert()
        {
            wed_id = Database.Instance.GetNextNegativeId("FieldReportWeed", "wed_id");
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

        public override string ToString()
        {
            return String.Format("frp_id = {0}, wed_name = {1}, wed_rating = {2}, wed_comment = {3}, wed_id = {4} ", frp_id, wed_name, wed_rating, wed_comment, wed_id);
        }

        #endregion
    }

 


}
