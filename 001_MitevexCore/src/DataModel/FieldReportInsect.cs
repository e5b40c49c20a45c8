/*
 * Maps insect rows that belong to a FieldReport through frp_id. It returns a report's insects
 * ordered by ins_level, and Insert assigns each new row its ins_id from Database.GetNextNegativeId
 * before writing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public partial class FieldReportInsect : IDataModel
    {
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int frp_id { get; set; }
        public string ins_identification { get; set; }
        public string ins_level { get; set; }
        public string ins_threshold { get; set; }
        public string ins_comments { get; set; }
        [PrimaryKey]
        public int ins_id { get; set; }

        #region Constructors

        public FieldReportInsect()
        {
        }


        #endregion

        #region Accessors

        public IDataModel Get(int id)
        {
            // Returns null when no row has this ins_id.
            return Database.Instance.Query<FieldReportInsect>("Select * from FieldReportInsect where ins_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Ranks ins_level from Very High (1) to Very Low (5), then orders by identification;
        /// ins_threshold plays no part in the order. An ins_level outside those five exact strings
        /// maps to NULL and sorts ahead of them. Example: High/aphid, Low/beetle and Very
        /// High/cutworm return cutworm, aphid, beetle.
        /// </summary>
        public static List<FieldReportInsect> GetAllByFieldReportId(int Id)
        {
            var sql =
               String.Format(
                   "Select * from FieldReportInsect where frp_id = ? " +
                   "order by CASE ins_level WHEN 'Very High' THEN 1 WHEN 'High' THEN 2 WHEN 'Medium' THEN 3 WHEN 'Low' THEN 4 WHEN 'Very Low' THEN 5 END, ins_identification");
            return Database.Instance.Query<FieldReportInsect>(sql, Id);
        }

        #endregion

        #region Database Acessors

        /// <summary>
        /// Overwrites any ins_id already set with the value from GetNextNegativeId before the
        /// insert, so callers read the id back from the object afterwards.
        /// </summary>
        public void Insert()
        {
            ins_id = Database.Instance.GetNextNegativeId("FieldReportInsect", "ins_id");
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
            return String.Format("frp_id = {0}, ins_identification = {1}, ins_level = {2}, ins_threshold = {3}, ins_comments = {4}, ins_id = {5} ", frp_id, ins_identification, ins_level, ins_threshold, ins_comments, ins_id);
        }

        #endregion
    }
}
