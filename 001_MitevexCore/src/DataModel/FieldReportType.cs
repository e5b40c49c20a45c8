/*
 * Maps the FieldReportType lookup table: an id, a name and a deleted flag per report type. Rows
 * are read by ftp_id and written keyed on the Guid sys_row_id. Report views refer to a type
 * through frv_ftp_id.
 */
using System;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportType : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        public FieldReportType()
        {
        }

        public int ftp_id { get; set; }
        public string ftp_name { get; set; }
        public bool ftp_deleted { get; set; }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this ftp_id.
            return Database.Instance.Query<FieldReportType>("select * from FieldReportType where ftp_id = ?", id).FirstOrDefault();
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
