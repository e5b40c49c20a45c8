/*
 * Maps report questions. Each belongs to a group through fqu_fqg_id and has a type, an optional
 * score factor, a display order and a soft-delete flag. Besides single-row reads and writes keyed
 * on sys_row_id, one static query lists a group's questions in fqu_order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportQuestion : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
         
        public int fqu_id { get; set; }
        public int fqu_fqg_id { get; set; }
        public int fqu_fqt_id { get; set; }
        public string fqu_question { get; set; }
        public decimal? fqu_score_factor { get; set; }
        public int fqu_order { get; set; }
        public bool fqu_deleted { get; set; }

        public FieldReportQuestion()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fqu_id.
            return Database.Instance.Query<FieldReportQuestion>("select * from FieldReportQuestion where fqu_id = ?", id).FirstOrDefault();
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

        /// <summary>
        /// The deleted flag widens the result rather than narrowing it. True returns every question
        /// of the group, deleted or not; false adds fqu_deleted = false and returns only live
        /// questions. No call returns only the deleted questions.
        /// </summary>
        public static List<FieldReportQuestion> GetFieldReportQuestionsByGroupId(int groupId, bool deleted)
        {
            if (deleted)
            {
                return Database.Instance.Query<FieldReportQuestion>
                    ("Select * from FieldReportQuestion where fqu_fqg_id = ? order by fqu_order", groupId);
            }

            return Database.Instance.Query<FieldReportQuestion>
                ("Select * from FieldReportQuestion where fqu_fqg_id = ? and fqu_deleted = ? order by fqu_order", groupId, deleted);
        }
    }
}
