/*
 * Maps the ProductApplicationDetail table: one row per product application on a field in a crop
 * year, with timing, weather, spray and applicator data. A row can point to a field report through
 * pad_frp_id. GetByReportId follows that link and UpdateProductApplicationDetailForReportDeletion
 * clears it. Reads and writes go through Database.Instance, keyed on pad_id.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class ProductApplicationDetail : IDataModel
    {
        /// <summary>
        /// pad_id is the primary key here, so Update and Delete find the row by it. sys_row_id is
        /// an ordinary column in this class.
        /// </summary>
        [PrimaryKey]
        public int pad_id { get; set; }
        public int pad_fld_id { get; set; }
        public int pad_crop_year { get; set; }
        public int? pad_second_crop { get; set; }
        public decimal? pad_acres { get; set; }
        public DateTime? pad_datetime_start { get; set; }
        public DateTime? pad_datetime_end { get; set; }
        public string pad_crop_stage { get; set; }
        public string pad_weather { get; set; }
        public string pad_temp { get; set; }
        public string pad_temp_units { get; set; }
        public string pad_wind_speed { get; set; }
        public string pad_wind_speed_units { get; set; }
        public string pad_wind_direction { get; set; }
        public string pad_sensitive_area { get; set; }
        public string pad_sensitive_area_text { get; set; }
        public decimal? pad_spray_volume { get; set; }
        public string pad_spray_volume_units { get; set; }
        public string pad_applicator_name { get; set; }
        public string pad_applicator_license { get; set; }
        public string pad_applicator_comments { get; set; }
        public string pad_application_type { get; set; }
        public int? pad_frp_id { get; set; }
        public string pad_vec_src { get; set; }
        public string pad_transaction_id { get; set; }
        public DateTime? pad_transaction_date { get; set; }
        public string pad_transaction_user { get; set; }
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public decimal? pad_area { get; set; }

        public ProductApplicationDetail()
        {
        }

        /// <summary>
        /// Runs the same query as GetById. The instance it is called on is not read.
        /// </summary>
        public IDataModel Get(int id)
        {
            var results = Database.Instance.Query<ProductApplicationDetail>("Select * from ProductApplicationDetail where pad_id = ?", id);
            if (results.Count > 0)
            {
                return results[0];
            }

            return null;
        }

        public static ProductApplicationDetail GetById(int id)
        {
            var results =  Database.Instance.Query<ProductApplicationDetail>("Select * from ProductApplicationDetail where pad_id = ?", id);
            if (results.Count > 0)
            {
                return results[0];
            }

            return null;
        }

        /// <summary>
        /// Several details can share one pad_frp_id, and with no order by, SQLite decides which of
        /// them comes back. Returns null when none matches.
        /// </summary>
        public static ProductApplicationDetail GetByReportId(int fieldReportId)
        {
            var results = Database.Instance.Query<ProductApplicationDetail>("Select * from ProductApplicationDetail where pad_frp_id = ?", fieldReportId);
            if (results != null && results.Count > 0)
            {
                return results[0];
            }

            return null;
        }
        /// <summary>
        /// Sets pad_frp_id to null on every detail linked to the report and saves each with its own
        /// Update. The details stay and only the link is dropped. Nothing here wraps the loop in a
        /// transaction, so a failure part way leaves the earlier rows already unlinked. When no row
        /// matches, nothing is written.
        /// </summary>
        public static void UpdateProductApplicationDetailForReportDeletion(int fieldReportId)
        {
            var results = Database.Instance.Query<ProductApplicationDetail>("Select * from ProductApplicationDetail where pad_frp_id = ?", fieldReportId);
            if (results != null && results.Count > 0)
            {
                foreach (var padd in results)
                {
                    padd.pad_frp_id = null;
                    padd.Update();
                }
            }
        }

        /// <summary>
        /// Newest start comes first. SQLite ranks NULL below every value, so details with no
        /// pad_datetime_start come last in this descending order.
        /// </summary>
        public static List<ProductApplicationDetail> GetAllByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            return Database.Instance.Query<ProductApplicationDetail>("Select * from ProductApplicationDetail where pad_fld_id = ? and pad_crop_year = ? " +
                                                                            "order by pad_datetime_start desc", fieldId, cropYear);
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
        /// This hides object.ToString rather than overriding it, so it applies only through a
        /// ProductApplicationDetail-typed reference.
        /// </summary>
        public string ToString()
        {
            return string.Format("pad_id = {0}, pad_fld_id = {1}, pad_crop_year = {2}, pad_second_crop = {3}, pad_area = {4}, pad_datetime_start = {5}" +
	", pad_datetime_end = {6}, pad_crop_stage = {7}, pad_weather = {8}, pad_temp = {9}, pad_temp_units = {10}, pad_wind_speed = {11}, pad_wind_speed_units = {12}" +
	", pad_wind_direction = {13}, pad_sensitive_area = {14}, pad_sensitive_area_text = {15}, pad_spray_volume = {16}, pad_spray_volume_units = {17}, pad_applicator_name = {18}, pad_applicator_license = {19}, pad_applicator_comments = {20}, pad_application_type = {21}, pad_frp_id = {22}, pad_vec_src = {23}, pad_transaction_id = {24}, pad_transaction_date = {25}, pad_transaction_user = {26}, sys_row_id = {27}, sys_row_version = {28}"
                                 , pad_id, pad_fld_id, pad_crop_year, pad_second_crop, pad_area, pad_datetime_start
            , pad_datetime_end, pad_crop_stage, pad_weather, pad_temp, pad_temp_units, pad_wind_speed, pad_wind_speed_units
            , pad_wind_direction, pad_sensitive_area, pad_sensitive_area_text, pad_spray_volume, pad_spray_volume_units
            , pad_applicator_name, pad_applicator_license, pad_applicator_comments, pad_application_type, pad_frp_id
            , pad_vec_src, pad_transaction_id, pad_transaction_date, pad_transaction_user, sys_row_id, sys_row_version);
        }
    }
}
