/*
 * Maps the FarmExpensePesticide link row that ties an expense through fep_fex_id to a pesticide
 * through fep_pst_id. sys_row_id, not fep_id, is the SQLite primary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class FarmExpensePesticide : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        /// <summary>
        /// Not the primary key; Insert fills it from GetNextNegativeId only while it is still 0, so
        /// a preset id is kept.
        /// </summary>
        public int fep_id { get; set; }
        public int fep_fex_id { get; set; }
        public int fep_pst_id { get; set; }

        public FarmExpensePesticide()
        {
        }

        /// <summary>
        /// Looks up by the parent expense id in fep_fex_id, not by fep_id, and returns the first
        /// link or null.
        /// </summary>
        public IDataModel Get(int id)
        {
            List<FarmExpensePesticide> result = Database.Instance.Query<FarmExpensePesticide>(
            "Select * from FarmExpensePesticide where fep_fex_id = ?", id);
            return result.Count > 0 ? result[0] : null;
        }

        public void Insert()
        {
            if (fep_id == 0)
            {
                fep_id = Database.Instance.GetNextNegativeId("FarmExpensePesticide", "fep_id");
            }
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            // Update and Delete find the row through sys_row_id, the PrimaryKey property, so it
            // must still hold the value that was read or inserted.
            Database.Instance.Update(this);
        }

        public void Delete()
        {
            Database.Instance.Delete(this);
        }

        public override string ToString()
        {
            // fep_id is not printed.
            return
                String.Format("fep_fex_id = {0}, fep_pst_id = {1}, sys_row_id = {2}, sys_row_version = {3} ",
                /*0*/              fep_fex_id
                /*1*/              , fep_pst_id
                /*2*/              , sys_row_id
                /*3*/              , sys_row_version
                );
        }
    }
}
