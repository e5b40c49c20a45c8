/*
 * Maps the FarmExpenseSeed link row that ties an expense through fes_fex_id to a crop variety
 * through fes_cvr_id, together with fes_cmp_id. sys_row_id, not fes_id, is the SQLite primary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class FarmExpenseSeed : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        /// <summary>
        /// Not the primary key; Insert fills it from GetNextNegativeId only while it is still 0, so
        /// a preset id is kept.
        /// </summary>
        public int fes_id { get; set; }
        public int fes_fex_id { get; set; }
        public int fes_cvr_id { get; set; }
        public int fes_cmp_id { get; set; }

        public FarmExpenseSeed()
        {
        }

        /// <summary>
        /// Looks up by the parent expense id in fes_fex_id, not by fes_id, and returns the first
        /// link or null.
        /// </summary>
        public IDataModel Get(int id)
        {
            List<FarmExpenseSeed> result = Database.Instance.Query<FarmExpenseSeed>(
            "Select * from FarmExpenseSeed where fes_fex_id = ?", id);
            return result.Count > 0 ? result[0] : null;
        }

        public void Insert()
        {
            if (fes_id == 0)
            {
                fes_id = Database.Instance.GetNextNegativeId("FarmExpenseSeed", "fes_id");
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
            // fes_id is not printed.
            return
                String.Format("fes_fex_id = {0}, fes_cvr_id = {1}, fes_cmp_id = {2}, sys_row_id = {3}, sys_row_version = {4} ",
                /*0*/              fes_fex_id
                /*1*/              , fes_cvr_id
                /*2*/              , fes_cmp_id
                /*3*/              , sys_row_id
                /*4*/              , sys_row_version
                );
        }
    }
}
