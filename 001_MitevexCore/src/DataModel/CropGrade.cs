/*
 * Maps CropGrade rows, which are grades tied to a crop type (cgd_cct_id) within a company. Reads
 * need the company id. Writes go through Database.Instance, keyed by sys_row_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class CropGrade : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public int cgd_id { get; set; }
		public int cgd_cct_id { get; set; }
		public int cgd_cmp_id { get; set; }
		public string cgd_Name { get; set; }
		public int? cgd_Deleted { get; set; }
		public int? cgd_Order { get; set; }

		public CropGrade ()
		{
		}

		public IDataModel Get(int id)
		{
			// Always null; the two-argument overload is the one that queries.
			return null;
		}
		public IDataModel Get(int id, int cmpId)
		{
			// Returns null when no row has this id for the company.
			return Database.Instance.Query<CropGrade>("Select * from CropGrade where cgd_id = ? and cgd_cmp_id = ? ", id, cmpId).FirstOrDefault();
		}

		public static List<CropGrade> GetAll(int cmpId)
		{
			// Neither list query filters on cgd_Deleted, and rows come back in database order
			// rather than by cgd_Order.
			return Database.Instance.Query<CropGrade>("Select * from CropGrade where cgd_cmp_id = ? ", cmpId);
		}

		public static List<CropGrade> GetAllBycropTypeId(int cropTypeId, int cmpId)
		{
			return Database.Instance.Query<CropGrade>("Select * from CropGrade where cgd_cct_id = ? and cgd_cmp_id = ? ", cropTypeId, cmpId);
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
			// Null cgd_Deleted or cgd_Order print as empty text, e.g. "cgd_Order = ".
			return string.Format("cgd_id = {0}, cgd_cct_id = {1}, cgd_cmp_id = {2}, cgd_Name = {3}, cgd_Deleted = {4}, cgd_Order = {5} ", cgd_id, cgd_cct_id, cgd_cmp_id, cgd_Name, cgd_Deleted, cgd_Order);
		}
	}
}
