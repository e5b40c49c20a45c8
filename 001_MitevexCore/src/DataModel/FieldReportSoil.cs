/*
 * Maps soil observations recorded in a field report: sample method and location, temperature with
 * its unit, GPS position, moisture capacity percentage and moisture grade. Rows are read by frs_id
 * or listed per report, and are written through the shared Database instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.Util;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldReportSoil : IDataModel
    {
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        /// <summary>
        /// Here frs_id, not sys_row_id, is the primary key. Update and Delete therefore locate the
        /// row by frs_id, and the Guid is stored as an ordinary column.
        /// </summary>
        [PrimaryKey]
        public int frs_id { get; set; }
        public int frs_frp_id { get; set; }
        public string frs_soil_sample_method { get; set; }
        public decimal? frs_soil_temperature { get; set; }
        public string frs_soil_temperature_unit { get; set; }
        public string frs_soil_sample_location { get; set; }
        public decimal? frs_gps_lat { get; set; }
        public decimal? frs_gps_long { get; set; }
        public decimal? frs_moisture_capacity_percent { get; set; }
        public string frs_moisture_grade { get; set; }

        public FieldReportSoil()
        {
        }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this frs_id.
            return Database.Instance.Query<FieldReportSoil>("Select * from FieldReportSoil where frs_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns every soil record of the report, or an empty list when there are none.
        /// </summary>
        public static List<FieldReportSoil> GetByFieldReport(int reportId)
        {
            return Database.Instance.Query<FieldReportSoil>("Select * from FieldReportSoil where frs_frp_id = ?", reportId);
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
        /// Builds a one-line listing of the frs_ columns in declaration order. It leaves out
        /// sys_row_id and sys_row_version, and string.Format shows null values as empty text.
        /// </summary>
        public string ToString()
        {
            return string.Format("frs_id = {0}, frs_frp_id = {1}, frs_soil_sample_method = {2}, frs_soil_temperature = {3}, frs_soil_temperature_unit = {4}, frs_soil_sample_location = {5}, frs_gps_lat = {6}, frs_gps_long = {7}, frs_moisture_capacity_percent = {8}, frs_moisture_grade = {9} ",
                frs_id,
                frs_frp_id,
                frs_soil_sample_method,
                frs_soil_temperature,
                frs_soil_temperature_unit,
                frs_soil_sample_location,
                frs_gps_lat,
                frs_gps_long,
                frs_moisture_capacity_percent,
                frs_moisture_grade
                );
        }
    }
}
