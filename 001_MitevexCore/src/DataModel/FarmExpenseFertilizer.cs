/*
 * Maps the FarmExpenseFertilizer link row that ties an expense through fef_fex_id to a fertilizer
 * product through fef_prd_id. sys_row_id, not fef_id, is the SQLite primary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class FarmExpenseFertilizer : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        /// <summary>
        /// Not the primary key; Insert fills it from GetNextNegativeId only while it is still 0, so
        /// a preset id is kept.
        /// </summary>
        public int fef_id { get; set; }
        public int fef_fex_id { get; set; }
        public int fef_prd_id { get; set; }

        public FarmExpenseFertilizer()
        {
        }

        /// <summary>
        /// Looks up by the parent expense id in fef_fex_id, not by fef_id, and returns the first
        /// link or null.
        /// </summary>
        public IDataModel Get(int id)
        {
            List<FarmExpenseFertilizer> result = Database.Instance.Query<FarmExpenseFertilizer>(
            "Select * from FarmExpenseFertilizer where fef_fex_id = ?", id);
            return result.Count > 0 ? result[0] : null;
        }

        public void Insert()
        {
            if (fef_id == 0)
            {
                fef_id = Database.Instance.GetNextNegativeId("FarmExpenseFertilizer", "fef_id");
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
            // fef_id is not printed.
            return
                String.Format("fef_fex_id = {0}, fef_prd_id = {1}, sys_row_id = {2}, sys_row_version = {3} ",
                /*0*/              fef_fex_id
                /*1*/              , fef_prd_id
                /*2*/              , sys_row_id
                /*3*/              , sys_row_version
                );
        }
    }
}
