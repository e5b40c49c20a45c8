/*
 * Maps one FieldZone table row to properties named after its columns, and reads and writes it
 * through the shared Database.Instance. Lookups go by fzn_id, the key column. Insert, Update and
 * Delete pass the whole object to the database helper, so its properties must be filled before
 * they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class FieldZone : IDataModel
	{
		#region Members
		#endregion

		#region Properties
		[PrimaryKey]
		public int fzn_id { get; set; }
		public int fzn_fld_id { get; set; }
		public int fzn_crop_year { get; set; }
		public string fzn_name { get; set; }
		public int? fzn_nutrient_zone { get; set; }
		public string fzn_zone_id_col { get; set; }
		public string fzn_zone_notes { get; set; }
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public int? fzn_type { get; set; }
		#endregion

		#region Constructors
		public FieldZone ()
		{
		}
		#endregion

		#region Methods
		public IDataModel Get(int id)
		{
			// Returns null when no row matches the id, as GetById does.
			return Database.Instance.Query<FieldZone> ("Select * from FieldZone where fzn_id = ?", id).FirstOrDefault ();
		}

		/// <summary>
		/// Static form of Get with a concrete return type. It takes the first row of the result, or
		/// returns null when the list is null or empty.
		/// </summary>
		public static FieldZone GetById(int id)
		{
			List<FieldZone> lstFieldZones = Database.Instance.Query<FieldZone> ("Select * from FieldZone where fzn_id = ?", id);

			if (lstFieldZones != null && lstFieldZones.Count > 0)
				return lstFieldZones [0];
			else
				return null;
		}

		public void Insert()
		{
			Database.Instance.Insert (this);
		}

		public void Update()
		{
			Database.Instance.Update (this);
		}

		public void Delete()
		{
			Database.Instance.Delete (this);
		}

		/// <summary>
		/// Declared with new rather than override, so it runs only on a FieldZone-typed reference.
		/// Object references and string formatting use the inherited ToString instead.
		/// </summary>
		public new string ToString()
		{
			return String.Format ("fzn_id = {0}, fzn_fld_id = {1}, fzn_crop_year = {2}, fzn_name = {3}, fzn_nutrient_zone = {4}, fzn_zone_id_col = {5}, fzn_zone_notes = {6}, sys_row_id = {7}, sys_row_version = {8}, fzn_type = {9} ", fzn_id, fzn_fld_id, fzn_crop_year, fzn_name, fzn_nutrient_zone, fzn_zone_id_col, fzn_zone_notes, sys_row_id, sys_row_version, fzn_type);
		}
		#endregion
	}
}
