/*
 * Keeps named path data strings that belong to one field report through fph_frp_id, and reads or
 * writes them through the shared Database instance, keyed on the Guid sys_row_id. Unlike FieldPath
 * rows, these attach to a report rather than to a field and crop year.
 */
using Mitevex.Core.Util;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class FieldReportPath : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        
        public int fph_id { get; set; }
        public int fph_frp_id { get; set; }
        public string fph_name { get; set; }
        public string fph_data { get; set; }

        public FieldReportPath()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fph_id.
            return Database.Instance.Query<FieldReportPath>("select * from FieldReportPath where fph_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns all paths of one report, or null rather than an empty list when it has none.
        /// </summary>
        public List<FieldReportPath> GetByReportId(int id)
        {
            var fps = Database.Instance.Query<FieldReportPath>("select * from FieldReportPath where fph_frp_id = ?", id).ToList();
            if (fps.Count > 0)
            {
                return fps;
            }
            else
            {
                return null;
            }
        }

        #region IDataModel implementation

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

        #endregion
    }
}
