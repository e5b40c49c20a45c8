/*
 * Maps a GeoFileLayer row, keyed by gly_id, that links a file, its projection and optional KML
 * text to a field and crop year. It reads and writes the row through Database.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class GeoFileLayer : IDataModel
	{
		#region Public Constructors

		public GeoFileLayer ()
		{
		}
		#endregion
		#region Public Properties

		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		[PrimaryKey]
		public int gly_id { get; set; }
		public int gly_fld_id { get; set; }
		public int gly_crop_year { get; set; }
		public string gly_file_type { get; set; }
		public string gly_type { get; set; }
		public string gly_name { get; set; }
		public string gly_filename { get; set; }
		public string gly_projection { get; set; }
		public DateTime? gly_date { get; set; }
		public string gly_notes { get; set; }
		public int? gly_zon_id { get; set; }
		public string gly_satshot_export { get; set; }
		public string gly_kml { get; set; }

		#endregion
		#region Public Methods

		public IDataModel Get (int id)
		{
			return Database.Instance.Query<GeoFileLayer> ("Select * from GeoFileLayer where gly_id = ?", id).FirstOrDefault ();
		}
		/// <summary>
		/// The left join keeps layers that have no zone; for those, fzn_type is null, so only a
		/// gly_crop_year match selects them. A layer joined to a zone with fzn_type 1 is returned
		/// for any crop year: with cropYear 2020, a 2018 layer on such a zone is included. Only the
		/// layer's own columns come back.
		/// </summary>
		public static List<GeoFileLayer> GetLayersKmlLayers(int fieldId, int cropYear)
		{
			return Database.Instance.Query<GeoFileLayer> ("Select a.* from GeoFileLayer a left join FieldZone on gly_zon_id = fzn_id where gly_fld_id = ? and (gly_crop_year = ? or fzn_type = 1)", fieldId, cropYear);
		}

		/// <summary>
		/// Expects a row with this gly_id to exist; an empty result makes the [0] index throw
		/// rather than return a value.
		/// </summary>
		public static int GetFieldId(int id){
			List<GeoFileLayer> geofile= Database.Instance.Query<GeoFileLayer> ("Select * from GeoFileLayer where gly_id = ?", id);
			return geofile[0].gly_fld_id;
		}

		/// <summary>
		/// Hands the table and column names to the database helper, which produces the id.
		/// </summary>
		public static int GetNextNegativeId(){
			return Database.Instance.GetNextNegativeId ("GeoFileLayer", "gly_id");
		}
		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		public void Update ()
		{
			Database.Instance.Update (this);
		}

		public void Delete ()
		{
			Database.Instance.Delete (this);
		}
		public new string ToString ()
		{
			return string.Format ("gly_id = {0}, gly_fld_id = {1}, gly_crop_year = {2}, gly_file_type = {3}, gly_type = {4}, gly_name = {5}, gly_filename = {6}, gly_projection = {7}, gly_date = {8}, gly_notes = {9}, gly_zon_id = {10}, gly_satshot_export = {11}, gly_kml = {12} ", gly_id, gly_fld_id, gly_crop_year, gly_file_type, gly_type, gly_name, gly_filename, gly_projection, gly_date, gly_notes, gly_zon_id, gly_satshot_export, gly_kml);

		}
		#endregion
	}
}
