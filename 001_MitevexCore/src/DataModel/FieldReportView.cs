/*
 * Maps report views, each with a name and a report type (frv_ftp_id), read by frv_id and written
 * keyed on sys_row_id. Question groups and ratings belong to a view through their fqg_frv_id and
 * fqr_frv_id columns.
 */
using System;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportView : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
         

        public FieldReportView()
        {
            
        }

        public int frv_id { get; set; }
        public string frv_name { get; set; }
        public int frv_ftp_id { get; set; }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this frv_id.
            return Database.Instance.Query<FieldReportView>("select * from FieldReportView where frv_id = ?", id).FirstOrDefault();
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
