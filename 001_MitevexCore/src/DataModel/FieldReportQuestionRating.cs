/*
 * Maps the named risk ratings of a report view, each with an optional score threshold and an
 * order, and resolves a rating either from a score or from a report's answers. The lookups read
 * one column into SqlLiteDataWrapper through the StringVal or IntVal alias. When nothing matches
 * they return an empty string or 0.
 */
using System;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportQuestionRating : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
         
        public int fqr_id { get; set; }
        public int fqr_frv_id { get; set; }
        public string fqr_name { get; set; }
        public int? fqr_score { get; set; }
        public int fqr_order { get; set; }

        public FieldReportQuestionRating()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fqr_id.
            return Database.Instance.Query<FieldReportQuestionRating>("select * from FieldReportQuestionRating where fqr_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Picks the rating with the highest fqr_score that does not exceed the given score. With
        /// thresholds 0, 10 and 20, a score of 15 selects the 10 row and 25 selects the 20 row. A
        /// score below every threshold gives an empty string, and ratings with a null score never
        /// match.
        /// </summary>
        public static string GetRiskRatingNameByReportViewIdAndScore(int reportViewId, decimal score)
        {
            var ratings = Database.Instance.Query<SqlLiteDataWrapper>
                ("select fqr_name as StringVal from FieldReportQuestionRating where fqr_frv_id = ? and fqr_score <= ? order by fqr_score desc limit 1",
                reportViewId, score);
                                        
            return ratings != null && ratings.Count > 0 ? ratings[0].StringVal : string.Empty;
        }

        /// <summary>
        /// reportId filters answers by fqa_frp_id. The query follows each answer of that report to
        /// its chosen option and on to that option's rating, keeps ratings of this view, and
        /// returns the one with the lowest fqr_order. Answers without an option, and options
        /// without a rating, drop out of the inner joins.
        /// </summary>
        public static string GetRiskRatingNameByReportViewIdAndRatingId(int reportViewId, int reportId)
        {
            var ratings = Database.Instance.Query<SqlLiteDataWrapper>
                (@"select r.fqr_name as StringVal from FieldReportQuestionAnswer a join FieldReportQuestionOption o on a.fqu_fqo_id = o.fqo_id
                    join FieldReportQuestionRating r on o.fqo_fqr_id = r.fqr_id where r.fqr_frv_id = ? and a.fqa_frp_id = ? order by r.fqr_order limit 1",
                    reportViewId, reportId);
            
            return ratings != null && ratings.Count > 0 ? ratings[0].StringVal : string.Empty;
        }

        /// <summary>
        /// Returns the score of the rating with the lowest fqr_order in the view, or 0 when the
        /// view has no ratings.
        /// </summary>
        public static int GetHighRiskByReportViewId(int reportViewId)
        {
            var ratings = Database.Instance.Query<SqlLiteDataWrapper>
                ("select fqr_score as IntVal from FieldReportQuestionRating where fqr_frv_id = ? order by fqr_order limit 1", reportViewId);
                                        
            return ratings != null && ratings.Count > 0 ? ratings[0].IntVal : 0;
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
    }
}
