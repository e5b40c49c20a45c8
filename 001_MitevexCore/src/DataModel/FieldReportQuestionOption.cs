/*
 * Maps the selectable options of a question (fqo_fqu_id). Each option has an optional score, a
 * display order, a soft-delete flag, an optional action-required flag and an optional rating link,
 * fqo_fqr_id. Answers point at an option, and the rating lookup follows fqo_fqr_id from that
 * option to a FieldReportQuestionRating row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportQuestionOption : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
         
        public int fqo_id { get; set; }
        public int fqo_fqu_id { get; set; }
        public string fqo_description { get; set; }
        public decimal? fqo_score { get; set; }
        public int fqo_order { get; set; }
        public bool fqo_deleted { get; set; }
        public bool? fqo_action_required { get; set; }
        public int? fqo_fqr_id { get; set; }

        public FieldReportQuestionOption()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fqo_id.
            return Database.Instance.Query<FieldReportQuestionOption>("select * from FieldReportQuestionOption where fqo_id = ?", id).FirstOrDefault();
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
        /// Lists a question's options in fqo_order. Passing true returns deleted and live options
        /// alike; false returns only options whose fqo_deleted is false.
        /// </summary>
        public static List<FieldReportQuestionOption> GetFieldReportQuestionsOptionByQuestionId(int questionId, bool deleted)
        {
            if (deleted)
            {
                return Database.Instance.Query<FieldReportQuestionOption>
                    ("Select * from FieldReportQuestionOption where fqo_fqu_id = ? order by fqo_order", questionId);
            }

            return Database.Instance.Query<FieldReportQuestionOption>
                ("Select * from FieldReportQuestionOption where fqo_fqu_id = ? and fqo_deleted = ? order by fqo_order", questionId, deleted);
        }
    }
}
