/*
 * Stores named path data strings per field and crop year in the FieldPath table and reads or
 * writes them through the shared Database instance. The Guid sys_row_id is the primary key, so
 * Update and Delete find the row by it, not by fpt_id. Get returns the first row carrying the
 * given fpt_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using Newtonsoft.Json;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldPath : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        public int fpt_id { get; set; }
        public int fpt_fld_id { get; set; }
        public int fpt_crop_year { get; set; }
        public string fpt_name { get; set; }
        public string fpt_data { get; set; }

        public FieldPath()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fpt_id.
            return Database.Instance.Query<FieldPath>("select * from FieldPath where fpt_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Lists the paths recorded for one field in one crop year, and returns null instead of an
        /// empty list when none exist.
        /// </summary>
        public List<FieldPath> GetByFieldId(int id, int cropYear)
        {
            var fps = Database.Instance.Query<FieldPath>("select * from FieldPath where fpt_fld_id = ? and fpt_crop_year = ?", id, cropYear).ToList();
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
