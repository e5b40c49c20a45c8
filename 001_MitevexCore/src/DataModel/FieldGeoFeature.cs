/*
 * Maps the FieldGeoFeature table, whose rows hold a name, metadata and a data string for one field
 * in one crop year, and reads or writes them through the shared Database instance. The Guid
 * sys_row_id is the primary key, so Update and Delete match on it rather than on fgf_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldGeoFeature : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        
        public int fgf_id { get; set; }
        public int fgf_fld_id { get; set; }
        public int fgf_crop_year { get; set; }
        public int fgf_fgt_id { get; set; }
        public string fgf_name { get; set; }
        public string fgf_meta_data { get; set; }
        public string fgf_data { get; set; }

        public FieldGeoFeature()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this fgf_id.
            return Database.Instance.Query<FieldGeoFeature>("select * from FieldGeoFeature where fgf_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns the features for one field and crop year. When there are none it returns null
        /// rather than an empty list, so callers must check before iterating.
        /// </summary>
        public List<FieldGeoFeature> GetByFieldId(int id, int cropYear)
        {
            var gfs = Database.Instance.Query<FieldGeoFeature>("select * from FieldGeoFeature where fgf_fld_id = ? and fgf_crop_year = ?", id, cropYear).ToList();
            if (gfs.Count > 0)
            {
                return gfs;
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
