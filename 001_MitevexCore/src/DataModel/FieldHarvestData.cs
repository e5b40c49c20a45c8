/*
 * Maps one harvest record for a field and crop year, keyed by fhd_id, holding the date, yield,
 * units, moisture, price, acres or area, and totals. A field can have several records for the same
 * year, which GetAllByFieldAndYear reads together. Writes go through Database.Instance by that
 * key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class FieldHarvestData : IDataModel
    {
        /// <summary>
        /// sys_row_id is an ordinary column here, because fhd_id below is the primary key that
        /// Update and Delete use.
        /// </summary>
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        [PrimaryKey]
        public int fhd_id { get; set; }

        public int fhd_crop_year { get; set; }

        public int fhd_fld_id { get; set; }

        public DateTime? fhd_date { get; set; }

        public decimal? fhd_yield { get; set; }

        public int? fhd_units { get; set; }

        /// <summary>
        /// Moisture is a nullable int, while yield and price are nullable decimals.
        /// </summary>
        public int? fhd_moisture { get; set; }

        public decimal? fhd_price { get; set; }

        public int? fhd_second_crop { get; set; }

        public decimal? fhd_acres { get; set; }

        public string fhd_comments { get; set; }

        public decimal? fhd_area { get; set; }

        public decimal? fhd_total_yield { get; set; }

        public string fhd_total_yield_unit { get; set; }

        public int? fhd_sed_id { get; set; }

        public FieldHarvestData()
        {

        }
        public IDataModel Get(int id)
        {
            // Returns null when no record has this id.
            return Database.Instance.Query<FieldHarvestData>("Select * from FieldHarvestData where fhd_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Returns every harvest record of the field for that year, in no set order.
        /// </summary>
        public static List<FieldHarvestData> GetAllByFieldAndYear(int fieldId, int cropYear)
        {
            return Database.Instance.Query<FieldHarvestData>(@"Select * from FieldHarvestData where fhd_fld_id = ? and fhd_crop_year = ?", fieldId, cropYear);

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
        /// Hidden with new, so only FieldHarvestData-typed calls use it. The output lists the fhd_
        /// columns except fhd_acres, and leaves out the sys_row columns.
        /// </summary>
        public new string ToString()
        {
            return string.Format("fhd_id = {0}, fhd_crop_year = {1}, fhd_fld_id = {2}, fhd_date = {3}, fhd_yield = {4}, fhd_units = {5}, fhd_moisture = {6}, fhd_price = {7}, fhd_second_crop = {8}, fhd_area = {9}, fhd_comments = {10}, fhd_total_yield = {11}, fhd_total_yield_unit = {12}, fhd_sed_id = {13} ", this.fhd_id, this.fhd_crop_year, this.fhd_fld_id, this.fhd_date, this.fhd_yield, this.fhd_units, this.fhd_moisture, this.fhd_price, this.fhd_second_crop, this.fhd_area, this.fhd_comments, this.fhd_total_yield, this.fhd_total_yield_unit, this.fhd_sed_id);
        }

    }
}
