/*
 * Holds an organisation's seed, fertilizer and pesticide material rows in the local SQLite
 * database and looks them up for matching. GetByTypeAndId chooses which external id column to
 * compare from the type id, and GetByTypeAndName compares trimmed names. Both skip retired rows
 * and return null for a missing org id or when nothing matches.
 */
using System;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class Material : IDataModel
	{
		/// <summary>
		/// Material type ids of the connected-farm cloud (the same numbers as MaterialType).
		/// </summary>
		public enum CfMaterialTypes
		{
			Seed = 1,
			Fertilizer = 2,
			Pesticide = 4
		}

		/// <summary>
		/// Material form ids of the connected-farm cloud (the same numbers as MaterialForm);
		/// Fertilizer is the gas form of anhydrous ammonia.
		/// </summary>
		public enum CfMaterialForms
		{
			Liquid = 1,
			Dry = 2,
			Seed = 3,
			Fertilizer = 4
		}

		/// <summary>
		/// ID is the key that Get, Update and Delete use.
		/// </summary>
		[SQLite.PrimaryKey] public long ID { get; set; }
		public long OrgID { get; set; }
		public int TypeID { get; set; }
		public string Name { get; set; }
		public int FormID { get; set; }
		public int PurchaseUofMID { get; set; }
		public int AppliedUofMID { get; set; }
		public double ConversionFactor { get; set; }
		public double? Density { get; set; }
		public double? UnitCost { get; set; }
		public double? DefaultTargetRate { get; set; }
		public int? MasterCropID { get; set; }
		public double? Purity { get; set; }
		public string EPANum { get; set; }
		public string ActiveIngredient { get; set; }
		public double? AbnormalMeshPercentage { get; set; }
		public double? NormalMeshPercentage { get; set; }
		public int? SubType { get; set; }
		public bool IsRetired { get; set; }
		public DateTime UpdateUTC { get; set; }
        public int? ads_CropVariety_ID { get; set; }
        public int? ads_Pesticides_ID { get; set; }
        public int? ads_FertilizerProducts_ID { get; set; }
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int frm_id { get; set; }

        public IDataModel Get(int id)
        {
            // Returns null when no material has this id.
            return Database.Instance.Query<Material>("select * from Material where ID = ?", id).FirstOrDefault();
        }
        public void Insert() { Database.Instance.Insert(this); }
        public void Update() { Database.Instance.Update(this); }
        public void Delete() { Database.Instance.Delete(this); }

		public static List<Material> GetByTypeAndId(long? orgId, int typeId, int id)
		{
			if (!orgId.HasValue)
			{
				return null;
			}
			List<Material> result = null;
			// The type values follow CfMaterialTypes: 1 compares ads_CropVariety_ID, 2 compares
			// ads_FertilizerProducts_ID and 4 compares ads_Pesticides_ID; any other type, such as
			// 3, runs no query and returns null.
			switch (typeId)
			{
				case 1:
					result = Database.Instance.Query<Material> ("Select * from Material where OrgID = ? and TypeID = ? and ads_CropVariety_ID = ? and IsRetired = 0", orgId, typeId, id);
					break;
				case 2:
					result = Database.Instance.Query<Material> ("Select * from Material where OrgID = ? and TypeID = ? and ads_FertilizerProducts_ID = ? and IsRetired = 0", orgId, typeId, id);
					break;
				case 4:
					result = Database.Instance.Query<Material> ("Select * from Material where OrgID = ? and TypeID = ? and ads_Pesticides_ID = ? and IsRetired = 0", orgId, typeId, id);
					break;
				default:
					break;
			}
			// An empty result becomes null, so callers test for null rather than checking Count.
			return (result != null && result.Count > 0) ? result : null;
		}

		public static List<Material> GetByTypeAndName(long? orgId, int typeId, string name)
		{
			if (!orgId.HasValue)
			{
				return null;
			}
			// Both sides are trimmed, so ' Corn A' matches a stored 'Corn A '; a null name is
			// searched as an empty string.
			name = name != null ? name.Trim () : string.Empty;
			var result = Database.Instance.Query<Material>("Select * from Material where OrgID = ? and TypeID = ? and trim(Name) = ? and IsRetired = 0", orgId, typeId, name);
			return (result != null && result.Count > 0) ? result : null;
		}
	}
}
