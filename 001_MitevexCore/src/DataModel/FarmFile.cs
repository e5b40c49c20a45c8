/*
 * Stores metadata for files attached to a farm or field, including names, thumbnails, GPS values,
 * type and crop year. Records are read by id or by the fil_ref_id reference. New records get their
 * fil_id from Database.Instance.GetNextNegativeId before being inserted. Compare and Clone cover
 * every data column except the key and the row-sync columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using System.Linq.Expressions;
using Xamarin.Forms;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
    public class FarmFile : IDataModel
    {
        public FarmFile()
        {
        }

        #region Public Attributes
        /// <summary>
        /// Unlike several sibling models, the Guid here is not the key; fil_id is.
        /// </summary>
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        [PrimaryKey]
        public int fil_id { get; set; }
        public int? fil_frm_id { get; set; }
        public int? fil_fld_id { get; set; }
        public string fil_folder { get; set; }
        public string fil_name { get; set; }
        public string fil_description { get; set; }
        public string fil_filename { get; set; }
        public string fil_file_ext { get; set; }
        public DateTime? fil_date { get; set; }
        public int? fil_file_size { get; set; }
        public string fil_img_thumb_name { get; set; }
        public string fil_img_med_name { get; set; }
        public string fil_lat { get; set; }
        public string fil_long { get; set; }
        public string fil_altitude { get; set; }
        public string fil_gps_datum { get; set; }
        public string fil_gps_datestamp { get; set; }
        public string fil_type { get; set; }
        public int? fil_ref_id { get; set; }
        public string fil_submit_method { get; set; }
        public int? fil_crop_year { get; set; }

        #endregion
        #region Functions
        public IDataModel Get(int id)
        {
			var res = Database.Instance.Query<FarmFile> ("Select * from FarmFile where fil_id = ?", id);
			// Returns null when no row has the id.
			return res.Count > 0 ? res[0] : null;
        }

        /// <summary>
        /// Returns null instead of an empty list when no file has this reference, so callers must
        /// check for null before iterating.
        /// </summary>
        public static List<FarmFile> GetByReportId(int id)
        {
			var res = Database.Instance.Query<FarmFile> ("Select * from FarmFile where fil_ref_id = ?", id);

			if (res.Count > 0) {
				return res;
			} else {
				return null;
			}
        }

        /// <summary>
        /// Returns true as soon as any column differs and false when all match. fil_id, sys_row_id
        /// and sys_row_version are ignored, so a record and its clone compare as equal. A null
        /// target throws on the first access.
        /// </summary>
        public bool Compare(FarmFile target)
        {
            
            // Only reached after every comparison has matched, so the method ends by returning
            // false.
            bool result = false;

            if (fil_frm_id == target.fil_frm_id)
                result = false;
            else
                return true;

            if (fil_fld_id == target.fil_fld_id)
                result = false;
            else
                return true;

            if (fil_folder == target.fil_folder)
                result = false;
            else
                return true;

            if (fil_name == target.fil_name)
                result = false;
            else
                return true;

            if (fil_description == target.fil_description)
                result = false;
            else
                return true;

            if (fil_filename == target.fil_filename)
                result = false;
            else
                return true;

            if (fil_file_ext == target.fil_file_ext)
                result = false;
            else
                return true;

            if (fil_date == target.fil_date)
                result = false;
            else
                return true;

            if (fil_file_size == target.fil_file_size)
                result = false;
            else
                return true;

            if (fil_img_thumb_name == target.fil_img_thumb_name)
                result = false;
            else
                return true;

            if (fil_img_med_name == target.fil_img_med_name)
                result = false;
            else
                return true;

            if (fil_lat == target.fil_lat)
                result = false;
            else
                return true;

            if (fil_long == target.fil_long)
                result = false;
            else
                return true;

            if (fil_altitude == target.fil_altitude)
                result = false;
            else
                return true;

            if (fil_gps_datum == target.fil_gps_datum)
                result = false;
            else
                return true;

            if (fil_gps_datestamp == target.fil_gps_datestamp)
                result = false;
            else
                return true;

            if (fil_type == target.fil_type)
                result = false;
            else
                return true;

            if (fil_ref_id == target.fil_ref_id)
                result = false;
            else
                return true;

            if (fil_submit_method == target.fil_submit_method)
                result = false;
            else
                return true;

            if (fil_crop_year == target.fil_crop_year)
                result = false;
            else
                return true;
            
            return result;
        }

        /// <summary>
        /// Copies all data columns but leaves fil_id, sys_row_id and sys_row_version at their
        /// defaults. The copy therefore needs Insert to assign a new fil_id before it is saved.
        /// </summary>
        public FarmFile Clone()
        {
            return new FarmFile()
            {
                fil_frm_id = this.fil_frm_id,
                fil_fld_id = this.fil_fld_id,
                fil_folder = this.fil_folder,
                fil_name = this.fil_name,
                fil_description = this.fil_description,
                fil_filename = this.fil_filename,
                fil_file_ext = this.fil_file_ext,
                fil_date = this.fil_date,
                fil_file_size = this.fil_file_size,
                fil_img_thumb_name = this.fil_img_thumb_name,
                fil_img_med_name = this.fil_img_med_name,
                fil_lat = this.fil_lat,
                fil_long = this.fil_long,
                fil_altitude = this.fil_altitude,
                fil_gps_datum = this.fil_gps_datum,
                fil_gps_datestamp = this.fil_gps_datestamp,
                fil_type = this.fil_type,
                fil_ref_id = this.fil_ref_id,
                fil_submit_method = this.fil_submit_method,
                fil_crop_year = this.fil_crop_year

            }; 
        }

        public void Insert()
        {

		// Any fil_id already set on the object is replaced by the next id that GetNextNegativeId
		// gives for the FarmFile table.
		this.fil_id = Database.Instance.GetNextNegativeId ("FarmFile", "fil_id");
            Database.Instance.Insert(this);
        }

	/// <summary>
	/// Builds and stores a record for an image tied to a report. It takes its key the same way as
	/// Insert, and fileName fills both fil_name and fil_filename.
	/// </summary>
	public static void InsertForReport(int frmId, int fldId, int rptId, string fileName, string latitude, string longitude) {

	   // The type and the jpg extension are fixed here, and fil_date takes the local clock time.
	   // Folder, size, thumbnails and crop year are left null.
	   FarmFile farmFile = new FarmFile {

		fil_id = Database.Instance.GetNextNegativeId ("FarmFile", "fil_id"),
		fil_frm_id = frmId,
		fil_fld_id = fldId,
		fil_ref_id = rptId,
		fil_type = "FIELD_SCOUTER",
		fil_name = fileName,
		fil_filename = fileName,
		fil_file_ext = "jpg",
		fil_date = DateTime.Now,
		fil_lat = latitude,
		fil_long = longitude
	   };

	    Database.Instance.Insert(farmFile);
	}

        public void Update()
        {

            Database.Instance.Update(this);
        }


        public void Delete()
        {

            Database.Instance.Delete(this);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Lists every column as name = value; null values format as empty text.
        /// </summary>
        public String ToString()
        {
            return string.Format(
                "fil_id = {0}, fil_frm_id = {1}, fil_fld_id = {2}, fil_folder = {3}, fil_name = {4}, fil_description = {5}, fil_filename = {6}, fil_file_ext = {7}, fil_date = {8}, fil_file_size = {9}, fil_img_thumb_name = {10}, fil_img_med_name = {11}, fil_lat = {12}, fil_long = {13}, fil_altitude = {14}, fil_gps_datum = {15}, fil_gps_datestamp = {16}, fil_type = {17}, fil_ref_id = {18}, fil_submit_method = {19}, fil_crop_year = {20} "
                , fil_id, fil_frm_id, fil_fld_id, fil_folder, fil_name, fil_description, fil_filename, fil_file_ext, fil_date, fil_file_size, fil_img_thumb_name, fil_img_med_name, fil_lat, fil_long, fil_altitude, fil_gps_datum, fil_gps_datestamp, fil_type, fil_ref_id, fil_submit_method, fil_crop_year);
        }


        #endregion

    }

}
