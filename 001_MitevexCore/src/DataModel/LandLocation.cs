/*
 * Maps LandLocation rows, keyed by loc_Id, that hold nullable numeric parts, free-text parts and
 * GPS coordinates kept as strings. GetByBinId finds the location linked to a bin through the
 * FarmBinLandLocation table.
 */
using Mitevex.Core.DataModel;
using SQLite;
using System;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class LandLocation : IDataModel
	{
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }
		[PrimaryKey]
		public int loc_Id { get; set; }
		public string loc_Quarter { get; set; }

		/// <summary>
		/// Nullable decimals let each numeric part be absent, and ToString prints an absent one as
		/// empty.
		/// </summary>
		public decimal? loc_Section { get; set; }
		public decimal? loc_Township { get; set; }
		public decimal? loc_Range { get; set; }

		public string loc_Meridian { get; set; }

		public decimal? loc_Rm { get; set; }
		public string loc_OnQuarter { get; set; }

		public string loc_Lot { get; set; }
		public string loc_Concession { get; set; }
		public string loc_Role { get; set; }

		/// <summary>
		/// These coordinates are text, unlike the double Latitude and Longitude on GpsLocation, so
		/// numeric use needs parsing.
		/// </summary>
		public string loc_GPSLat { get; set; }
		public string loc_GPSLong { get; set; }

		public decimal? loc_Acres { get; set; }
		public string loc_Description { get; set; }

		/// <summary>
		/// Returns null when no row has this loc_Id.
		/// </summary>
		public IDataModel Get( int id )
		{
			return Database.Instance.Query<LandLocation>( "Select * from LandLocation where loc_Id = ?", id ).FirstOrDefault();
		}

		public static LandLocation GetByBinId( int binId )
		{
			// DISTINCT collapses repeats when one location is linked to the bin more than once.
			// When several different locations are linked, no ORDER BY is given, so which one
			// comes first is not fixed. No link at all yields null.
			var result = Database.Instance.Query<LandLocation>( "Select distinct ll.* " +
																"from LandLocation ll " +
																"join FarmBinLandLocation fbl on fbl.fbl_loc_id = ll.loc_Id " +
																"where fbl.fbl_fbn_id = ?", binId );
			if( result != null && result.Count > 0 )
			{
				return result[0];
			}
			return null;
		}

		public void Insert()
		{
			Database.Instance.Insert( this );
		}

		public void Update()
		{
			Database.Instance.Update( this );
		}

		public void Delete()
		{
			Database.Instance.Delete( this );
		}

		public string ToString()
		{
			return string.Format( "loc_Id = {0}, loc_Quarter = {1}, loc_Section = {2}, loc_Township = {3}, loc_Range = {4}, loc_Meridian = {5}, loc_Rm = {6}, loc_OnQuarter = {7}, loc_Lot = {8}, loc_Concession = {9}, loc_Role = {10}, loc_GPSLat = {11}, loc_GPSLong = {12}, loc_Acres = {13}, loc_Description = {14} ", loc_Id, loc_Quarter, loc_Section, loc_Township, loc_Range, loc_Meridian, loc_Rm, loc_OnQuarter, loc_Lot, loc_Concession, loc_Role, loc_GPSLat, loc_GPSLong, loc_Acres, loc_Description );
		}
	}
}
