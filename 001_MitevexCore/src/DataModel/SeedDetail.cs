/*
 * Maps the SeedDetail table of seed records for a field and crop year and adds lookups on it. It
 * also has a crop variety id lookup that reads other tables through SqlLiteDataWrapper. The
 * queries that list or date seedings keep only sed_type 'A' rows. Reads and writes go through
 * Database.Instance, keyed on sed_id.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class SeedDetail : IDataModel
    {
        /// <summary>
        /// sed_id is the primary key that Update and Delete use. sys_row_id is an ordinary column
        /// here.
        /// </summary>
        [PrimaryKey]
        public int sed_id { get; set; }
        public int? sed_fld_id { get; set; }
        public int? sed_crop_year { get; set; }
        public string sed_type { get; set; }
        public int? sed_primary { get; set; }
        public DateTime? sed_date { get; set; }
        public int? sed_product_id { get; set; }
        public string sed_variety { get; set; }
        public string sed_description { get; set; }
        public double? sed_rate { get; set; }
        public int? sed_units { get; set; }
        public string sed_comments { get; set; }
        public decimal? sed_cost { get; set; }
        public int? sed_germination { get; set; }
        public int? sed_vigor { get; set; }
        public double? sed_tkw { get; set; }
        public double? sed_plants_sqr_foot { get; set; }
        public string sed_invoice_id { get; set; }
        public string sed_lot_num { get; set; }
        public string sed_cert_num { get; set; }
        public string sed_commodity_desc { get; set; }
        public string sed_seeded_into { get; set; }
        public decimal? sed_acres { get; set; }
        public int? sed_fpl_id { get; set; }
        public string sed_transaction_id { get; set; }
        public DateTime? sed_transaction_date { get; set; }
        public decimal? sed_cost_per_unit { get; set; }
        public string sed_cost_per_unit_units { get; set; }
        public string sed_source { get; set; }
        public string sed_generation { get; set; }
        public decimal? sed_planting_depth { get; set; }
        public decimal? sed_row_spacing { get; set; }
        public decimal? sed_seed_spacing { get; set; }
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public decimal? sed_area { get; set; }
        public string sed_cost_area_unit { get; set; }
        public long? sed_ssn_id { get; set; }
        public long? sed_snm_id { get; set; }
        public int? sed_num_beds { get; set; }
        public DateTime? sed_germination_date { get; set; }
        public decimal? sed_seed_issued_out { get; set; }
        public decimal? sed_seed_received { get; set; }


        public SeedDetail()
        {
        }

        public IDataModel Get(int id)
        {
            var results = Database.Instance.Query<SeedDetail>("Select * from SeedDetail where sed_id = ?", id);
            if (results != null && results.Count > 0)
            {
                return results[0];
            }

            return null;
        }

        /// <summary>
        /// Keeps only sed_type 'A' rows, newest sed_date first. SQLite ranks NULL below any value,
        /// so rows with no date sort last.
        /// </summary>
        public static List<SeedDetail> GetAllByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            return Database.Instance.Query<SeedDetail>("Select * from SeedDetail where sed_fld_id = ? and sed_crop_year = ? and sed_type = 'A' " +
                                                                                "order by sed_date desc", fieldId, cropYear);
        }

        /// <summary>
        /// Looks only at primary seedings (sed_primary = 1) of type 'A' and reads four columns, so
        /// the objects built along the way are partly filled. There is no order by, so when several
        /// rows match, the date of whichever row SQLite yields first is returned. Null comes back
        /// both when nothing matches and when the matching row has no sed_date.
        /// </summary>
        public static DateTime? GetLatestSeedApplicationDate(int fieldId, int cropYear)
        {
            var results = Database.Instance.Query<SeedDetail>("select sed_id, sed_fld_id, sed_crop_year, sed_date from SeedDetail where sed_primary = 1 and sed_type = 'A' and sed_fld_id = ? and sed_crop_year = ?", fieldId, cropYear);
            if (results != null && results.Count > 0)
            {
                return results[0].sed_date;
            }

            return null;
        }

        /// <summary>
        /// Finds a variety by crop type id plus exact subtype and variety names. Crop type, subtype
        /// and variety must all belong to companyId, which is why companyId is bound three times.
        /// Deleted subtypes and varieties are skipped. The alias cvr_id as IntVal lets the value
        /// land in the wrapper's IntVal property.
        /// </summary>
        public static int GetCropVarietyId(int codeCropTypeId, string cropSubType, string cropVariety, int companyId)
        {
            var results = Database.Instance.Query<SqlLiteDataWrapper>(
                    "select cvr_id as IntVal " +
                    " from CropVariety cvr" +
                    " join cropsubtype cst on cst.cst_id = cvr.cvr_cst_id" +
                    " join CodeCropType cct on cst.cst_cct_id = cct.cct_id" +
                    " where cct.cct_id = ? and cst.cst_name= ? and cvr.cvr_name= ? " +
                    " and cct_cmp_id = ? and cvr_cmp_id = ? and cst_cmp_id = ? and cst_deleted is null and cvr_deleted is null " +
					" order by cvr_name", codeCropTypeId, cropSubType, cropVariety, companyId, companyId, companyId);

            // Every row shares the cvr_name fixed by the filter, so the order by does not decide
            // among several matches; the first row SQLite yields is used. Returns 0 when nothing
            // matches.
            if (results != null && results.Count > 0)
            {
                return results[0].IntVal;
            }

            return 0;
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
        /// SeedDetail-typed reference.
        /// </summary>
        public string ToString()
        {
            return string.Format("sed_id = {0}, sed_fld_id = {1}, sed_crop_year = {2}, sed_type = {3}, sed_primary = {4}, sed_date = {5}, sed_product_id = {6}, sed_variety = {7}, sed_description = {8}, sed_rate = {9}, sed_units = {10}, sed_comments = {11}, sed_cost = {12}" +
								", sed_germination = {13}, sed_vigor = {14}, sed_tkw = {15}, sed_plants_sqr_foot = {16}, sed_invoice_id = {17}, sed_lot_num = {18}" +
								", sed_cert_num = {19}, sed_commodity_desc = {20}, sed_seeded_into = {21}, sed_area = {22}, sed_fpl_id = {23}, sed_transaction_id = {24}, sed_transaction_date = {25}, sed_cost_per_unit = {26}, sed_cost_per_unit_units = {27}, sys_row_id = {28}, sys_row_version = {29},"
                                 , sed_id, sed_fld_id, sed_crop_year, sed_type, sed_primary, sed_date, sed_product_id, sed_variety, sed_description, sed_rate, sed_units, sed_comments, sed_cost
            , sed_germination, sed_vigor, sed_tkw, sed_plants_sqr_foot, sed_invoice_id, sed_lot_num, sed_cert_num, sed_commodity_desc
            , sed_seeded_into, sed_area, sed_fpl_id, sed_transaction_id, sed_transaction_date, sed_cost_per_unit, sed_cost_per_unit_units, sys_row_id, sys_row_version);
        }
    }
}
