/*
 * Maps fertilizer type rows scoped to a company, so each lookup takes a company id next to the
 * type id or name. Reads return the first matching row or null, and GetAll leaves out rows whose
 * frt_deleted is set. Insert, Update and Delete write this object through Database.Instance, keyed
 * by sys_row_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FertilizerType : IDataModel
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int frt_id { get; set; }

        public string frt_type { get; set; }

        public int frt_cmp_id { get; set; }

        public int? frt_deleted { get; set; }

        public FertilizerType()
        {

        }

        /// <summary>
        /// The single-id contract form always returns null. A type is found with its company
        /// through the two-argument overload below.
        /// </summary>
        public IDataModel Get(int id)
        {
            return null;
        }

        public IDataModel Get(int id, int cmpId)
        {
            // Returns null when no row matches, like GetById.
            return Database.Instance.Query<FertilizerType>("Select * from FertilizerType where frt_id = ? and frt_cmp_id = ?", id, cmpId).FirstOrDefault();
        }

        public static FertilizerType GetById(int id, int cmpId)
        {
            List<FertilizerType> fertList = Database.Instance.Query<FertilizerType>("Select * from FertilizerType where frt_id = ? and frt_cmp_id = ?", id, cmpId);
            if (fertList != null && fertList.Count > 0)
            {
                return fertList[0];
            }
            return null;
        }

        /// <summary>
        /// Matches frt_type against the stored value and includes rows with frt_deleted set. It
        /// returns the first hit or null.
        /// </summary>
        public static FertilizerType GetByName(string name, int cmpId)
        {
            List<FertilizerType> fertList = Database.Instance.Query<FertilizerType>("Select * from FertilizerType where frt_type = ? and frt_cmp_id = ?", name, cmpId);
            if (fertList != null && fertList.Count > 0)
            {
                return fertList[0];
            }
            return null;
        }

        /// <summary>
        /// Any non-null frt_deleted counts as removed, whatever its value, so only rows holding
        /// null there are listed.
        /// </summary>
        public static List<FertilizerType> GetAll(int cmpId)
        {
            return Database.Instance.Query<FertilizerType>("Select * from FertilizerType where frt_cmp_id = ? and frt_deleted is null", cmpId);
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

        /// <summary>
        /// Hidden with new rather than overridden, so it runs only on a FertilizerType-typed
        /// reference.
        /// </summary>
        public new string ToString()
        {
            return string.Format("frt_id = {0}, frt_type = {1}, frt_cmp_id = {2}, frt_deleted = {3} ",
            this.frt_id, this.frt_type, this.frt_cmp_id, this.frt_deleted);
        }

    }
}
