/*
 * Maps the FieldReportQuestionType lookup table, holding an id and a name per question type. Rows
 * are read by fqt_id and written keyed on the Guid sys_row_id. Questions refer to a type through
 * fqu_fqt_id.
 */
using System;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportQuestionType : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
         

        public FieldReportQuestionType()
        {
            
        }

        public int fqt_id { get; set; }
        public string fqt_name { get; set; }
        
        public IDataModel Get(int id)
        {
            // Returns null when no row has this fqt_id.
            return Database.Instance.Query<FieldReportQuestionType>("select * from FieldReportQuestionType where fqt_id = ?", id).FirstOrDefault();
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
