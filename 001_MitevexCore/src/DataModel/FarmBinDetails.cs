/*
 * Maps storage bins of one farm in Database.Instance. Each read joins FarmBinDetails to
 * FarmBinCurrentInventoryView with a left outer join. A bin with no view row still appears, with
 * inventory and crop type 0 and empty crop text. The two farm lists differ only in the fbn_fbs_id
 * value they accept, 1 or 2, skip rows whose fbn_deleted is set and sort in memory. Insert, Update
 * and Delete pass the object to the database, which keys the row on fbn_id, so the caller must set
 * fbn_id before Insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class FarmBinDetails : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		/// <summary>
		/// fbn_id, not sys_row_id, is the key here, so Update and Delete find the row by fbn_id.
		/// </summary>
		[PrimaryKey]
		public int fbn_id { get; set; }
		public int fbn_frm_id { get; set; }
		public int fbn_fbs_id { get; set; }
		public string fbn_Code { get; set; }
		public string fbn_Description { get; set; }
		public string fbn_LocationDescription { get; set; }
		public string fbn_ConstructionType { get; set; }
		public string fbn_FloorType { get; set; } 
		public decimal? fbn_Circumference { get; set; }
		public decimal? fbn_Length { get; set; }
		public decimal? fbn_Width { get; set; }
		public decimal? fbn_HopperHeight { get; set; }
		public decimal? fbn_TotalCapacity { get; set; }
		public string fbn_CapacityUnits { get; set; } // Bushels/Tonnes
		public string fbn_Aeration { get; set; } 
		public string fbn_AccessDescription { get; set; } 
		public string fbn_AugerSize { get; set; }
		public string fbn_Notes { get; set; }
		/// <summary>
		/// The queries fill this and the next three fields from the inventory view, not from the
		/// bin's own columns, replacing nulls with 0 or an empty string.
		/// </summary>
		public decimal? fbn_CurrentInventory { get; set; }
		public int? fbn_CropTypeId { get; set; }
		public string fbn_CropDesc { get; set; }
		public string fbn_CropVariety { get; set; }
		public string fbn_Grade { get; set; }
		public decimal? fbn_Moisture { get; set; }
		public decimal? fbn_Weight { get; set; }
		public decimal? fbn_Protein { get; set; }
		public string fbn_Other { get; set; }
		public string fbn_deleted { get; set; }
		public decimal? fbn_GPSLat { get; set; }
		public decimal? fbn_GPSLong { get; set; }
		public string fbn_Legal { get; set; }
		public int? fbn_CropCompanyId { get; set; }
		public int? fbn_fcm_id { get; set; }
		public string fbn_storage_number { get; set; }

		public FarmBinDetails()
		{
		}

		/// <summary>
		/// Gets the bin details with the specified identifier, including its current inventory
		/// </summary>
		/// <returns>The bin details.</returns>
		public IDataModel Get(int id)
		{
			// All columns are listed by name so that the four inventory fields come from the view
			// under the bin's own property names. If the view held more than one row for a bin,
			// the join would return one result per view row.
			var list = Database.Instance.Query<FarmBinDetails>(@"Select fbd.fbn_id as fbn_id, fbn_fbs_id, fbn_frm_id, fbn_Code, fbn_Description, fbn_LocationDescription, fbn_storage_number,
            fbn_ConstructionType, fbn_FloorType, fbn_Circumference, fbn_Length, fbn_Width, fbn_HopperHeight, fbn_TotalCapacity, fbn_CapacityUnits, 
            fbn_Aeration, fbn_AccessDescription, fbn_AugerSize, fbn_Notes, fbn_Grade, fbn_Moisture, fbn_Weight, fbn_Protein,
            fbn_Other, fbn_deleted, fbn_GPSLat, fbn_GPSLong, fbn_Legal, fbn_CropCompanyId, fbn_fcm_id, sys_row_id, sys_row_version, 
            IfNull(fbv.current_volume, 0) as fbn_CurrentInventory, IfNull(fbv.crop_type_id, 0) as fbn_CropTypeId, IFNull(fbv.crop_desc, '') as fbn_CropDesc, IfNull(fbv.crop_variety, '') as fbn_CropVariety
            from FarmBinDetails fbd
            LEFT OUTER JOIN FarmBinCurrentInventoryView fbv on fbd.fbn_id = fbv.fbn_id where fbd.fbn_id = ?  order by fbn_code", id);

			// Returns null for an unknown id.
			if (list.Count > 0) {
				// Only the first joined row is returned, so any further view rows for the same bin
				// are dropped.
				return list [0];
			}
			return null;
		}
		/// <summary>
		/// Gets the bin details by identifier
		/// </summary>
		/// <returns>The bin details.</returns>
		/// <param name="id">Identifier.</param>
		public static FarmBinDetails GetById (int id)
		{

			// Same query as Get, but it returns the typed object, so callers need no cast from
			// IDataModel.
			var list = Database.Instance.Query<FarmBinDetails> (@"Select fbd.fbn_id as fbn_id, fbn_fbs_id, fbn_frm_id, fbn_Code, fbn_Description, fbn_LocationDescription, fbn_storage_number,
            fbn_ConstructionType, fbn_FloorType, fbn_Circumference, fbn_Length, fbn_Width, fbn_HopperHeight, fbn_TotalCapacity, fbn_CapacityUnits, 
            fbn_Aeration, fbn_AccessDescription, fbn_AugerSize, fbn_Notes, fbn_Grade, fbn_Moisture, fbn_Weight, fbn_Protein,
            fbn_Other, fbn_deleted, fbn_GPSLat, fbn_GPSLong, fbn_Legal, fbn_CropCompanyId, fbn_fcm_id, sys_row_id, sys_row_version, 
            IfNull(fbv.current_volume, 0) as fbn_CurrentInventory, IfNull(fbv.crop_type_id, 0) as fbn_CropTypeId, IFNull(fbv.crop_desc, '') as fbn_CropDesc, IfNull(fbv.crop_variety, '') as fbn_CropVariety
            from FarmBinDetails fbd
            LEFT OUTER JOIN FarmBinCurrentInventoryView fbv on fbd.fbn_id = fbv.fbn_id where fbd.fbn_id = ? order by fbn_code", id);

			if (list.Count > 0) {
				return list [0];
			}
			return null;
		}

		/// <summary>
		/// Gets the bins of a farm that are not deleted
		/// </summary>
		/// <returns>The bins ordered by code and description.</returns>
		public static List<FarmBinDetails> GetAllByFarmId (int farmId)
		{
			// Restricted to fbn_fbs_id 1 and to bins not deleted; the query itself sets no order.
			var list = Database.Instance.Query<FarmBinDetails> (@"Select fbd.fbn_id as fbn_id, fbn_fbs_id, fbn_frm_id, fbn_Code, fbn_Description, fbn_LocationDescription, fbn_storage_number,
            fbn_ConstructionType, fbn_FloorType, fbn_Circumference, fbn_Length, fbn_Width, fbn_HopperHeight, fbn_TotalCapacity, fbn_CapacityUnits, 
            fbn_Aeration, fbn_AccessDescription, fbn_AugerSize, fbn_Notes, fbn_Grade, fbn_Moisture, fbn_Weight, fbn_Protein,
            fbn_Other, fbn_deleted, fbn_GPSLat, fbn_GPSLong, fbn_Legal, fbn_CropCompanyId, fbn_fcm_id, sys_row_id, sys_row_version, 
            IfNull(fbv.current_volume, 0) as fbn_CurrentInventory, IfNull(fbv.crop_type_id, 0) as fbn_CropTypeId, IFNull(fbv.crop_desc, '') as fbn_CropDesc, IfNull(fbv.crop_variety, '') as fbn_CropVariety  
            from FarmBinDetails fbd
            LEFT OUTER JOIN FarmBinCurrentInventoryView fbv on fbd.fbn_id = fbv.fbn_id 
            where fbd.fbn_frm_id = ? and fbn_fbs_id = 1 and fbn_deleted is null", farmId);
			// Sorts in memory by fbn_Code, then by fbn_Description among equal codes, using the
			// default string comparer, which puts null codes first.
			return list.OrderBy (x => x.fbn_Code).ThenBy (x => x.fbn_Description).ToList ();
		}

		public static List<FarmBinDetails> GetAllPotatoStorageByFarmId (int farmId)
		{
			// Identical to GetAllByFarmId except for the filter fbn_fbs_id = 2, and sorted the
			// same way.
			var list = Database.Instance.Query<FarmBinDetails> (@"Select fbd.fbn_id as fbn_id, fbn_fbs_id, fbn_frm_id, fbn_Code, fbn_Description, fbn_LocationDescription, fbn_storage_number,
            fbn_ConstructionType, fbn_FloorType, fbn_Circumference, fbn_Length, fbn_Width, fbn_HopperHeight, fbn_TotalCapacity, fbn_CapacityUnits, 
            fbn_Aeration, fbn_AccessDescription, fbn_AugerSize, fbn_Notes, fbn_Grade, fbn_Moisture, fbn_Weight, fbn_Protein,
            fbn_Other, fbn_deleted, fbn_GPSLat, fbn_GPSLong, fbn_Legal, fbn_CropCompanyId, fbn_fcm_id, sys_row_id, sys_row_version, 
            IfNull(fbv.current_volume, 0) as fbn_CurrentInventory, IfNull(fbv.crop_type_id, 0) as fbn_CropTypeId, IFNull(fbv.crop_desc, '') as fbn_CropDesc, IfNull(fbv.crop_variety, '') as fbn_CropVariety  
            from FarmBinDetails fbd
            LEFT OUTER JOIN FarmBinCurrentInventoryView fbv on fbd.fbn_id = fbv.fbn_id 
            where fbd.fbn_frm_id = ? and fbn_fbs_id = 2 and fbn_deleted is null", farmId);
			return list.OrderBy (x => x.fbn_Code).ThenBy (x => x.fbn_Description).ToList ();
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
			// Deletes the row for good; the list queries otherwise hide bins only through
			// fbn_deleted.
			Database.Instance.Delete (this);

		}

		public string ToString ()
		{
			// The text leaves out fbn_fbs_id, fbn_fcm_id, fbn_storage_number and both sys fields,
			// so two bins that differ only there print the same.
			return string.Format ("fbn_id = {0}, fbn_frm_id = {1}, fbn_Code = {2}, fbn_Description = {3}, fbn_LocationDescription = {4}, fbn_ConstructionType = {5}, fbn_FloorType = {6}, fbn_Circumference = {7}, fbn_Length = {8}, fbn_Width = {9}, fbn_HopperHeight = {10}, fbn_TotalCapacity = {11}, fbn_CapacityUnits = {12}, fbn_Aeration = {13}, fbn_AccessDescription = {14}, fbn_AugerSize = {15}, fbn_Notes = {16}, fbn_CurrentInventory = {17}, fbn_CropTypeId = {18}, fbn_CropDesc = {19}, fbn_CropVariety = {20}, fbn_Grade = {21}, fbn_Moisture = {22}, fbn_Weight = {23}, fbn_Protein = {24}, fbn_Other = {25}, fbn_deleted = {26}, fbn_GPSLat = {27}, fbn_GPSLong = {28}, fbn_Legal = {29}, fbn_CropCompanyId = {30} ", 
				fbn_id,
				fbn_frm_id,
				fbn_Code,
				fbn_Description,
				fbn_LocationDescription,
				fbn_ConstructionType,
				fbn_FloorType,
				fbn_Circumference,
				fbn_Length,
				fbn_Width,
				fbn_HopperHeight,
				fbn_TotalCapacity,
				fbn_CapacityUnits,
				fbn_Aeration,
				fbn_AccessDescription,
				fbn_AugerSize,
				fbn_Notes,
				fbn_CurrentInventory,
				fbn_CropTypeId,
				fbn_CropDesc,
				fbn_CropVariety,
				fbn_Grade,
				fbn_Moisture,
				fbn_Weight,
				fbn_Protein,
				fbn_Other,
				fbn_deleted,
				fbn_GPSLat,
				fbn_GPSLong,
				fbn_Legal,
				fbn_CropCompanyId);
		}
	}
}
