/*
 * Maps nematode rows that belong to a FieldReport through frp_id. It lists a report's nematodes
 * ordered by nem_severity, and Insert assigns each new row its nem_id from
 * Database.GetNextNegativeId before writing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public partial class FieldReportNematode : IDataModel
    {
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int frp_id { get; set; }
        public string nem_identification { get; set; }
        public string nem_severity { get; set; }
        public string nem_comments { get; set; }
        [PrimaryKey]
        public int nem_id { get; set; }

        #region Constructors

        public FieldReportNematode()
        {
        }


        #endregion

        #region Accessors

        public IDataModel Get(int id)
        {
            // Returns null when no row has this nem_id.
            return Database.Instance.Query<FieldReportNematode>("Select * from FieldReportNematode where nem_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Ranks nem_severity from Very High (1) to Very Low (5), then by identification. A
        /// severity that is NULL or not one of those five exact strings gets NULL from the CASE and
        /// sorts first. Example: Medium/cyst, Very Low/root-knot and Medium/lesion come back as
        /// cyst, lesion, root-knot.
        /// </summary>
        public static List<FieldReportNematode> GetAllByFieldReportId(int Id)
        {
            var sql =
                String.Format(
                    "Select * from FieldReportNematode where frp_id = ? "+
                    "order by CASE nem_severity WHEN 'Very High' THEN 1 WHEN 'High' THEN 2 WHEN 'Medium' THEN 3 WHEN 'Low' THEN 4 WHEN 'Very Low' THEN 5 END, nem_identification");
            return Database.Instance.Query<FieldReportNematode>(sql, Id);
        }
        #endregion

        #region Database Acessors

        /// <summary>
        /// Sets nem_id from GetNextNegativeId before writing, discarding any id the caller
        /// assigned, so the id is only known once Insert returns.
        /// </summary>
        public void Insert()
        {
            nem_id = Database.Instance.GetNextNegativeId("FieldReportNematode", "nem_id");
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
            return String.Format("frp_id = {0}, nem_identification = {1}, nem_severity = {2}, nem_comments = {3}, nem_id = {4} ", frp_id, nem_identification, nem_severity, nem_comments, nem_id);
        }

        #endregion
    }
}
