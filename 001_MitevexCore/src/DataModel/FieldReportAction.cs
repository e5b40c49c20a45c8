/*
 * Maps the FieldReportAction table: actions attached to a field report, each with a description
 * and a completion date, and optionally tied to one question answer through fra_fqa_id. The static
 * queries return the actions of a report, or of one answer within a report, as lists that are
 * empty when nothing matches. Writes are keyed on sys_row_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportAction : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
         
        public int fra_id { get; set; }
        public int fra_frp_id { get; set; }
        public int? fra_fqa_id { get; set; }
        public string fra_description { get; set; }
        public DateTime? fra_completed_date { get; set; }

        public FieldReportAction()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fra_id.
            return Database.Instance.Query<FieldReportAction>("select * from FieldReportAction where fra_id = ?", id).FirstOrDefault();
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

        public static List<FieldReportAction> GetByFieldReportId(int fieldReportId)
        {
            return Database.Instance.Query<FieldReportAction>("Select * from FieldReportAction where fra_frp_id = ?", fieldReportId);
        }

        /// <summary>
        /// The SQL names the report before the answer, so the arguments are passed in that order
        /// even though the method takes the answer id first. Swapping them would bind each id to
        /// the other column.
        /// </summary>
        public static List<FieldReportAction> GetByQuestionAnswerIdAndFieldReportId(int answerId, int fieldReportId)
        {
            return Database.Instance.Query<FieldReportAction>("Select * from FieldReportAction where fra_frp_id = ? and fra_fqa_id = ?", fieldReportId, answerId);
        }
    }
}
