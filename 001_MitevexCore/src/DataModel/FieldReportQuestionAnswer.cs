/*
 * Maps answers given in a field report. Each row links a report (fqa_frp_id), a question
 * (fqa_fqu_id) and optionally a chosen option (fqu_fqo_id), and carries number, unit, text, date
 * and score values. The static queries filter by report, by question within a report, or by option
 * within a report, and one sums the scores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportQuestionAnswer : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        public int fqa_id { get; set; }
        public int fqa_frp_id { get; set; }
        public int fqa_fqu_id { get; set; }
        /// <summary>
        /// The rating lookup joins this column to FieldReportQuestionOption.fqo_id, so it carries
        /// the selected option's id.
        /// </summary>
        public int? fqu_fqo_id { get; set; }
        public decimal? fqa_answer_number { get; set; }
        public string fqa_answer_unit { get; set; }
        public string fqa_answer_text { get; set; }
        public DateTime? fqa_answer_date { get; set; }
        public decimal? fqa_score { get; set; }

        public FieldReportQuestionAnswer()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fqa_id.
            return Database.Instance.Query<FieldReportQuestionAnswer>("select * from FieldReportQuestionAnswer where fqa_id = ?", id).FirstOrDefault();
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

        public static List<FieldReportQuestionAnswer> GetByQuestionIdAndReportId(int questionId, int fieldReportId)
        {
            return Database.Instance.Query<FieldReportQuestionAnswer>(
                "Select * from FieldReportQuestionAnswer where fqa_fqu_id = ? and fqa_frp_id = ?", questionId, fieldReportId
            );
        }

        public static List<FieldReportQuestionAnswer> GetByOptionIdAndReportId(int optionId, int fieldReportId)
        {
            return Database.Instance.Query<FieldReportQuestionAnswer>(
                "Select * from FieldReportQuestionAnswer where fqu_fqo_id = ? and fqa_frp_id = ?", optionId, fieldReportId
            );
        }

        public static List<FieldReportQuestionAnswer> GetByFieldReportId(int fieldReportId)
        {
            return Database.Instance.Query<FieldReportQuestionAnswer>(
                "Select * from FieldReportQuestionAnswer where fqa_frp_id = ?", fieldReportId
            );
        }

        /// <summary>
        /// Sums fqa_score over the question's answers in the report. An aggregate without grouping
        /// always yields exactly one row, so scores[0] exists. With no answers, or only null
        /// scores, the sum is null and so is the result. Scores of 2.5 and 1.5 return 4.
        /// </summary>
        public static decimal? GetTotalScoreByQuestionIdAndFieldReportId(int questionId, int fieldReportId)
        {
            var scores = Database.Instance.Query<FieldReportQuestionAnswer>("select sum(fqa_score) as fqa_score from FieldReportQuestionAnswer where fqa_fqu_id = ? and fqa_frp_id = ?", questionId, fieldReportId);

            return scores[0].fqa_score;
        }
    }
}
