/*
 * Maps disease rows that belong to a FieldReport through frp_id. It returns a report's diseases
 * ordered by severity, and Insert assigns each new row its dis_id from Database.GetNextNegativeId
 * before writing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public partial class FieldReportDisease : IDataModel
    {
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int frp_id { get; set; }
        public string dis_identification { get; set; }
        public string dis_severity { get; set; }
        public string dis_comments { get; set; }
        [PrimaryKey]
        public int dis_id { get; set; }

        #region Constructors

        public FieldReportDisease()
        {
        }


        #endregion

        #region Accessors

        public IDataModel Get(int id)
        {
            // Returns null when no row has this dis_id.
            return Database.Instance.Query<FieldReportDisease>("Select * from FieldReportDisease where dis_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Ranks the severities Very High through Very Low as 1 to 5, then orders by
        /// identification. The CASE compares exact text, so any other severity, including a
        /// different letter case, yields NULL and sorts first. Example: Low/rust, Very High/blight,
        /// High/mildew and High/blotch come back as blight, blotch, mildew, rust.
        /// </summary>
        public static List<FieldReportDisease> GetAllByFieldReportId(int Id)
        {
            
            var sql =
                String.Format(
                    "Select * from FieldReportDisease where frp_id = ? " +
                    "order by CASE dis_severity WHEN 'Very High' THEN 1 WHEN 'High' THEN 2 WHEN 'Medium' THEN 3 WHEN 'Low' THEN 4 WHEN 'Very Low' THEN 5 END, dis_identification");
            return Database.Instance.Query<FieldReportDisease>(sql, Id);
        }

        #endregion

        #region Database Acessors

        /// <summary>
        /// Replaces any dis_id the caller set with the value from GetNextNegativeId before writing,
        /// so the final id is known only after Insert returns.
        /// </summary>
        public void Insert()
        {
            dis_id = Database.Instance.GetNextNegativeId("FieldReportDisease", "dis_id");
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
            return String.Format("frp_id = {0}, dis_identification = {1}, dis_severity = {2}, dis_comments = {3}, dis_id = {4} ", frp_id, dis_identification, dis_severity, dis_comments, dis_id);
        }

        #endregion
    }


}
