/*
 * Maps CompanyFertilizerView rows, which pair a product id with a company id and hold that
 * company's optional density, blend order and qblender flag. Lookups need both ids. Writes go
 * through Database.Instance, keyed by sys_row_id.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class CompanyFertilizerView : IDataModel
	{
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        public int cfv_prd_id { get; set; }
        public int cfv_cmp_id { get; set; }
        public bool? cfv_not_in_qblender { get; set; }
        public decimal? cfv_density { get; set; }
        public int? cfv_blend_order { get; set; }

        public CompanyFertilizerView()
		{

		}

        /// <summary>
        /// This overload returns null for any id; only Get(id, cmpId) queries rows.
        /// </summary>
        public IDataModel Get(int id)
        {
			return null;
        }

		public IDataModel Get(int id, int cmpId)
		{
            // Returns null when the pair has no row.
            return Database.Instance.Query<CompanyFertilizerView>("Select * from CompanyFertilizerView where cfv_prd_id = ? and cfv_cmp_id = ? ", id, cmpId).FirstOrDefault();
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
            // Null values print as empty text, e.g. cfv_density null gives "cfv_density = ,".
            return string.Format("cfv_prd_id = {0}, cfv_cmp_id = {1}, cfv_not_in_qblender = {2}, cfv_density = {3}, cfv_blend_order = {4}",
								 cfv_prd_id, cfv_cmp_id, cfv_not_in_qblender, cfv_density, cfv_blend_order);
        }
	}
}
