/*
 * Maps the PlacementType table, whose rows belong to a company through plc_cmp_id, and reads them
 * by id plus company or as a company's undeleted list.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class PlacementType : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int plc_id { get; set; }
        public string plc_type { get; set; }
        public int plc_cmp_id { get; set; }
        public int? plc_deleted { get; set; }


        public PlacementType()
        {
        }


        /// <summary>
        /// The id alone never loads a row here. Lookups take the company as well, through Get(id,
        /// cmpId) or GetById.
        /// </summary>
        public IDataModel Get(int id)
        {
            return null;
        }

        /// <summary>
        /// Returns null when there is no row for this id and company pair.
        /// </summary>
        public IDataModel Get(int id, int cmpId)
        {
            var results = Database.Instance.Query<PlacementType>("Select * from PlacementType where plc_id = ? and plc_cmp_id = ?", id, cmpId);

            return results.Count > 0 ? results[0] : null;
        }

        /// <summary>
        /// Same lookup as Get(id, cmpId), and also returns null on no match.
        /// </summary>
        public static PlacementType GetById(int id, int cmpId)
        {
            var results = Database.Instance.Query<PlacementType>("Select * from PlacementType where plc_id = ? and plc_cmp_id = ?", id, cmpId);

            return results.Count > 0 ? results[0] : null;
        }

        public static List<PlacementType> GetAll(int cmpId)
        {
            // Any non-null plc_deleted, including 0, marks a row as deleted and leaves it out.
            // There is no order by, so the list comes in whatever order SQLite yields.
            return Database.Instance.Query<PlacementType>("Select * from PlacementType where plc_cmp_id = ? and plc_deleted is null", cmpId);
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

        public string ToString()
        {
            return string.Format(@"plc_id = {0}, plc_type = {1}, plc_cmp_id = {2}, plc_deleted = {3} "
            , plc_id, plc_type, plc_cmp_id, plc_deleted);
        }
    }
}
