/*
 * Holds farm expense rows by crop year, the queries that read them, and a separate result type for
 * per-product detail lists. FarmExpense maps the FarmExpense table, and each expense ties to a
 * product through one of three link tables: FarmExpenseFertilizer, FarmExpenseSeed or
 * FarmExpensePesticide. The category queries join through the matching link table and filter by
 * expense type, farm and crop year. FarmExpenseDetail receives the aliased columns of the detail
 * queries, including a unit price derived in SQL from the invoice total. Ids come from the static
 * GetNextNegativeId, which the caller assigns before Insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class FarmExpense : IDataModel
    {

        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        /// <summary>
        /// fex_id is the primary key, and Insert does not assign it, so it has to be set first, for
        /// example from GetNextNegativeId.
        /// </summary>
        [PrimaryKey]
        public int fex_id { get; set; }
        public int fex_frm_id { get; set; }
        public int? fex_crop_year { get; set; }
        public int? fex_type { get; set; }
        public int? fex_product_id { get; set; }
        public string fex_invoice_no { get; set; }
        public DateTime? fex_date { get; set; }
        public string fex_purchase_from { get; set; }
        public string fex_product_desc { get; set; }
        /// <summary>
        /// Non-nullable in C#, while the SQL below still tests fex_quantity and fex_unit_size for
        /// NULL before dividing by them.
        /// </summary>
        public Decimal fex_quantity { get; set; }
        public String fex_uofm { get; set; }
        public String fex_unit { get; set; }
        public Decimal fex_unit_size { get; set; }
        public Decimal? fex_unit_price { get; set; }
        public Decimal? fex_taxes { get; set; }
        public Decimal? fex_total_invoiced { get; set; }
        public string fex_notes { get; set; }
        public bool fex_actual { get; set; }
        public DateTime? fex_due_date { get; set; }



        public FarmExpense()
        {
        }

        public IDataModel Get(int id)
        {
            List<FarmExpense> result = Database.Instance.Query<FarmExpense>(
            "Select * from FarmExpense where fex_id = ?", id);
            return result.Count > 0 ? result[0] : null;
        }

        /// <summary>
        /// Returns only the first FarmExpenseFertilizer row whose fef_fex_id equals the given
        /// expense id, or null when there is none; nothing is read from this instance.
        /// </summary>
        public IDataModel GetFarmExpenseFertilizers(int id)
        {
            List<FarmExpenseFertilizer> result = Database.Instance.Query<FarmExpenseFertilizer>(
            "select * from FarmExpenseFertilizer where fef_fex_id=?", id);
            return result.Count > 0 ? result[0] : null;

        }

        /// <summary>
        /// Same pattern for the seed link table, keyed on fes_fex_id.
        /// </summary>
        public IDataModel GetFarmExpenseSeeds(int id)
        {
            List<FarmExpenseSeed> result = Database.Instance.Query<FarmExpenseSeed>(
            "select * from FarmExpenseSeed where fes_fex_id=?", id);
            return result.Count > 0 ? result[0] : null;
        }

        /// <summary>
        /// Same pattern for the pesticide link table, keyed on fep_fex_id.
        /// </summary>
        public IDataModel GetFarmExpensePesticides(int id)
        {
            List<FarmExpensePesticide> result = Database.Instance.Query<FarmExpensePesticide>(
            "select * from FarmExpensePesticide where fep_fex_id=?", id);
            return result.Count > 0 ? result[0] : null;

        }

        /// <summary>
        /// Returns the expense with this id only when the whole chain of seed link, variety, sub
        /// type and crop type exists, with each cmp_id column equal to -1. If any link is missing,
        /// the inner joins drop the row and null is returned. Only a.* is selected, so the joined
        /// tables filter the result but add no data.
        /// </summary>
        public IDataModel GetSeedDetails(int id)
        {
            List<FarmExpense> result = Database.Instance.Query<FarmExpense>(
            @"Select a.* from FarmExpense a join FarmExpenseSeed on fex_id=fes_fex_id join CropVariety on fes_cvr_id=cvr_id 
                    and cvr_cmp_id=-1 join CropSubType on cvr_cst_id=cst_id and cst_cmp_id=-1 join CodeCropType on cst_cct_id = cct_id and cct_cmp_id=-1 
                    where fex_id = ?", id);
            return result.Count > 0 ? result[0] : null;
        }


        /// <summary>
        /// Reads expenses of one type, farm and crop year that are linked through FarmExpenseSeed
        /// to one crop variety whose cvr_cmp_id is -1, selecting the columns of every joined table.
        /// </summary>
        public static List<FarmExpense> GetSeedExpenseDetail(int farmExpenseType, int cropVarietyId, int farmId, int cropYear)
        {
            return Database.Instance.Query<FarmExpense>(
            "select * from FarmExpense inner join FarmExpenseSeed on fex_id=fes_fex_id" +
                                                               @" inner join CropVariety on fes_cvr_id=cvr_id and cvr_cmp_id=-1 
                                                               where fex_type= ? and cvr_id= ? and fex_frm_id = ? and fex_crop_year = ?", farmExpenseType, cropVarietyId, farmId, cropYear);
        }

        /// <summary>
        /// Computes quantity as fex_quantity times fex_unit_size, and unit_price as
        /// fex_total_invoiced divided by that product, or 0 when any of the three is NULL. Example:
        /// 10 units of size 20 invoiced at 400 give quantity 200 and unit_price 2. SQLite returns
        /// NULL for a division by zero, so a zero quantity or unit size yields NULL rather than 0.
        /// Missing invoice numbers and suppliers become empty strings through IfNull.
        /// </summary>
        public static List<FarmExpense> GetFertilizerExpenseDetail(int farmExpenseType, int productId, int farmId, int cropYear)
        {
            return Database.Instance.Query<FarmExpense>(
            @"select fex_id id, prd_type product_group_desc, prd_id product_id, fex_product_desc product_desc, prd_density product_density, 
                                                        (fex_quantity * fex_unit_size) quantity, fex_unit quantity_uofm, IfNull(fex_total_invoiced, 0) total_invoiced_sum, IfNull(fex_invoice_no, '') invoice_no, 
                                                        fex_date date, IfNull(fex_purchase_from, '') purchased_from, fex_taxes taxes,
                                                        CASE
                                                            WHEN ((fex_total_invoiced is not null) and (fex_quantity is not null) and (fex_unit_size is not null)) THEN (fex_total_invoiced / (fex_quantity * fex_unit_size)) ELSE 0
                                                        END unit_price
                                                        from FarmExpense inner join FarmExpenseFertilizer on fex_id=fef_fex_id
                                                        inner join FertilizerProduct on fef_prd_id=prd_id 
                                                        where fex_type= ? and prd_id= ? and fex_frm_id = ? and fex_crop_year = ?", farmExpenseType, productId, farmId, cropYear);
        }

        /// <summary>
        /// Matches expenses by fex_product_id, not by the linked fep_pst_id. Subquery d groups
        /// pesticides by parent and type and keeps the largest pst_id of each group. Joining d on
        /// the parent of the linked pesticide c means an expense appears once per distinct pst_type
        /// among pesticides sharing that parent. PesticideType then adds the row whose psl_type
        /// equals that type.
        /// </summary>
        public static List<FarmExpense> GetPesticidesExpenseDetail(int farmExpenseType, int productId, int farmId, int cropYear)
        {
            return Database.Instance.Query<FarmExpense>(
                @"select * from FarmExpense inner join FarmExpensePesticide on fex_id=fep_fex_id
                                                               inner join Pesticide c on fep_pst_id=c.pst_id
                                                               inner join (select MAX(a.pst_id) pst_id, a.pst_type, a.pst_pst_id_parent from Pesticide a inner join Pesticide b on a.pst_id = b.pst_id group by a.pst_pst_id_parent, a.pst_type) as d on c.pst_pst_id_parent=d.pst_pst_id_parent
                                                               inner join PesticideType on d.pst_type = psl_type
                                                               where fex_type= ? and fex_product_id= ? and fex_frm_id = ? and fex_crop_year = ?",
                                                               farmExpenseType, productId, farmId, cropYear);
        }

        /// <summary>
        /// Sums fex_total_invoiced over expenses that have a FarmExpenseFertilizer link; an expense
        /// with two link rows is counted twice because the join repeats it. SUM over no matching
        /// rows still returns one row holding NULL, so the 0 fallback only covers a null or empty
        /// result list.
        /// </summary>
        public static decimal GetTotalValueForFertilizer(int farmExpenseType, int farmId, int cropYear)
        {
            var result = Database.Instance.Query<SqlLiteDataWrapper>(
                @"select SUM(fex_total_invoiced) as DecimalVal from FarmExpense 
                                                          join FarmExpenseFertilizer on fex_id=fef_fex_id
                                                          where fex_type= ? and fex_frm_id= ? and fex_crop_year= ?",
                                                                    farmExpenseType,
                                                                    farmId,
                                                                    cropYear);
            return result != null && result.Count > 0 ? result[0].DecimalVal : 0;
        }

        /// <summary>
        /// Same sum as GetTotalValueForFertilizer, joined through FarmExpenseSeed instead.
        /// </summary>
        public static decimal GetTotalValueForSeed(int farmExpenseType, int farmId, int cropYear)
        {
            var result = Database.Instance.Query<SqlLiteDataWrapper>(
                @"select SUM(fex_total_invoiced) as DecimalVal from FarmExpense
                                                          join FarmExpenseSeed on fex_id=fes_fex_id 
                                                          where fex_type= ? and fex_frm_id= ? and fex_crop_year= ?",
                                                                    farmExpenseType,
                                                                    farmId,
                                                                    cropYear);
            return result != null && result.Count > 0 ? result[0].DecimalVal : 0;
        }

        /// <summary>
        /// Same sum as GetTotalValueForFertilizer, joined through FarmExpensePesticide instead.
        /// </summary>
        public static decimal GetTotalValueForPesticide(int farmExpenseType, int farmId, int cropYear)
        {
            var result = Database.Instance.Query<SqlLiteDataWrapper>(
                @"select SUM(fex_total_invoiced) as DecimalVal from FarmExpense 
                                                          join FarmExpensePesticide on fex_id=fep_fex_id
                                                          where fex_type= ? and fex_frm_id= ? and fex_crop_year= ?",
                                                                    farmExpenseType,
                                                                    farmId,
                                                                    cropYear);
            return result != null && result.Count > 0 ? result[0].DecimalVal : 0;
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
        /// Assign the result to fex_id before Insert; the same id then goes into the fef_fex_id,
        /// fes_fex_id or fep_fex_id of the matching link row, which the queries above join on.
        /// </summary>
        public static int GetNextNegativeId()
        {
            return Database.Instance.GetNextNegativeId("FarmExpense", "fex_id");
        }

        /// <summary>
        /// Prints all 21 fields as placeholders 0 to 20; sys_row_version is a byte array, so
        /// String.Format shows its type name System.Byte[] rather than its bytes.
        /// </summary>
        public override string ToString()
        {
            return
                String.Format("fex_id = {0}, fex_frm_id = {1}, fex_crop_year = {2}, fex_type = {3}, fex_product_id = {4}, fex_invoice_no = {5}, fex_date = {6}, fex_purchase_from = {7}, fex_product_desc = {8}, fex_quantity = {9}, fex_uofm = {10}, fex_unit = {11}, fex_unit_size = {12}, fex_unit_price = {13}, fex_taxes = {14}, fex_total_invoiced = {15}, fex_notes = {16}, fex_actual = {17}, fex_due_date = {18}, sys_row_id = {19}, sys_row_version = {20} ",
                /*0*/              fex_id
                /*1*/              , fex_frm_id
                /*2*/              , fex_crop_year
                /*3*/              , fex_type
                /*4*/              , fex_product_id
                /*5*/              , fex_invoice_no
                /*6*/              , fex_date
                /*7*/              , fex_purchase_from
                /*8*/              , fex_product_desc
                /*9*/              , fex_quantity
                /*10*/             , fex_uofm
                /*11*/             , fex_unit
                /*12*/             , fex_unit_size
                /*13*/             , fex_unit_price
                /*14*/             , fex_taxes
                /*15*/             , fex_total_invoiced
                /*16*/             , fex_notes
                /*17*/             , fex_actual
                /*18*/             , fex_due_date
                /*19*/             , sys_row_id
                /*20*/             , sys_row_version
                );
        }
    }

    /// <summary>
    /// Receives the aliased columns of the detail queries below. A value arrives only when a
    /// property name equals an SQL alias, and not every query fills every property.
    /// </summary>
    public class FarmExpenseDetail
    {
        public int id { get; set; }
        public DateTime? date { get; set; }
        /// <summary>
        /// Returns an empty string for a missing date; otherwise the date as a four-digit year,
        /// month and day joined by hyphens, with the time part dropped.
        /// </summary>
        public string date_formatted
        {
            get
            {
                if (!date.HasValue)
                    return string.Empty;
                return date.Value.ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// Only the fertilizer query selects prd_type into this, so seed and pesticide rows leave
        /// it null.
        /// </summary>
        public string product_group_desc { get; set; }
        public int product_id { get; set; }
        public string product_desc { get; set; }
        /// <summary>
        /// Only the fertilizer query selects prd_density, so seed and pesticide rows leave this
        /// null.
        /// </summary>
        public double? product_density { get; set; }
        public decimal quantity { get; set; }
        public string quantity_uofm { get; set; }
        public decimal unit_size { get; set; }
        /// <summary>
        /// Derived in SQL as total_invoiced divided by quantity times unit_size; product_price
        /// instead carries the stored fex_unit_price.
        /// </summary>
        public decimal unit_price { get; set; }
        public decimal product_price { get; set; }
        /// <summary>
        /// Nullable because the fertilizer query passes fex_taxes through unchanged, while the seed
        /// and pesticide queries turn NULL into 0.
        /// </summary>
        public decimal? taxes { get; set; }
        /// <summary>
        /// Every detail query wraps fex_total_invoiced in IfNull(…, 0), so a missing total arrives
        /// as 0 and fits this non-nullable property.
        /// </summary>
        public decimal total_invoiced { get; set; }
        public string invoice_no { get; set; }
        public string purchased_from { get; set; }


        /// <summary>
        /// Returns one farm's fertilizer purchases of one product in a crop year, earliest fex_date
        /// first. productId defaults to 0 but is bound like any other value, so leaving it out
        /// filters on prd_id 0 rather than returning all products.
        /// </summary>
        public static List<FarmExpenseDetail> GetFertilizerExpenseDetail(int farmExpenseType, int farmId, int cropYear, int productId = 0)
        {
            // Arguments follow the placeholder order of type, product, farm and year, which
            // differs from the method's parameter order; keep them aligned if the where clause
            // changes.
            return Database.Instance.Query<FarmExpenseDetail>(
                @"select fex_date date, fex_id id, prd_type product_group_desc, prd_id product_id, fex_product_desc product_desc, prd_density product_density, 
                                                        fex_quantity quantity, fex_unit_size unit_size, fex_unit quantity_uofm, IfNull(fex_total_invoiced, 0) total_invoiced, fex_invoice_no invoice_no, 
                                                        fex_date date, fex_purchase_from purchased_from, fex_taxes taxes,
                                                        CASE
                                                            WHEN ((fex_total_invoiced is not null) and (fex_quantity is not null) and (fex_unit_size is not null)) THEN (fex_total_invoiced / (fex_quantity * fex_unit_size)) ELSE 0
                                                        END unit_price, fex_unit_price product_price
                                                        from FarmExpense inner join FarmExpenseFertilizer on fex_id=fef_fex_id
                                                        inner join FertilizerProduct on fef_prd_id=prd_id 
                                                        where fex_type= ? and prd_id= ? and fex_frm_id = ? and fex_crop_year = ? order by fex_date",
                                                                     farmExpenseType,
                                                                     productId,
                                                                     farmId,
                                                                     cropYear);
        }

        /// <summary>
        /// Seed counterpart, filtering on the CropVariety id through FarmExpenseSeed and returning
        /// that id as product_id. Only varieties with cvr_cmp_id -1 are joined, and taxes default
        /// to 0.
        /// </summary>
        public static List<FarmExpenseDetail> GetSeedExpenseDetail(int farmExpenseType, int farmId, int cropYear, int productId = 0)
        {
            return Database.Instance.Query<FarmExpenseDetail>(
                @"select fex_date date, fex_id id, cvr.cvr_id product_id, fex_product_desc product_desc, fex_quantity quantity, fex_unit_size unit_size, fex_unit quantity_uofm,
                                                        CASE
                                                            WHEN ((fex_total_invoiced is not null) and (fex_quantity is not null) and (fex_unit_size is not null)) THEN (fex_total_invoiced / (fex_quantity * fex_unit_size)) ELSE 0
                                                        END unit_price, fex_unit_price product_price,
                                                        IfNull(fex_total_invoiced, 0) total_invoiced, fex_invoice_no invoice_no, fex_date date, fex_purchase_from purchased_from, IfNull(fex_taxes, 0) taxes
                                                        from FarmExpense inner join FarmExpenseSeed on fex_id=fes_fex_id
                                                        inner join CropVariety cvr on fes_cvr_id=cvr_id and cvr_cmp_id=-1 
                                                        where fex_type= ? and cvr_id= ? and fex_frm_id = ? and fex_crop_year = ? order by fex_date",
                                                                     farmExpenseType,
                                                                     productId,
                                                                     farmId,
                                                                     cropYear);
        }

        /// <summary>
        /// Pesticide counterpart; it filters on fex_product_id, joins only the linked Pesticide row
        /// and returns that row's pst_id as product_id, with taxes defaulting to 0.
        /// </summary>
        public static List<FarmExpenseDetail> GetPesticideExpenseDetail(int farmExpenseType, int farmId, int cropYear, int productId = 0)
        {
            return Database.Instance.Query<FarmExpenseDetail>(
                @"select fex_date date, fex_id id, c.pst_id product_id, fex_product_desc product_desc, fex_quantity quantity, fex_unit_size unit_size, fex_unit quantity_uofm,
                                                              CASE
                                                                WHEN ((fex_total_invoiced is not null) and (fex_quantity is not null) and (fex_unit_size is not null)) THEN (fex_total_invoiced / (fex_quantity * fex_unit_size)) ELSE 0
                                                              END unit_price, fex_unit_price product_price,
                                                              IfNull(fex_total_invoiced, 0) total_invoiced, fex_invoice_no invoice_no, fex_date date, fex_purchase_from purchased_from, IfNull(fex_taxes, 0) taxes
                                                              from FarmExpense inner join FarmExpensePesticide on fex_id=fep_fex_id
                                                              inner join Pesticide c on fep_pst_id=c.pst_id
                                                              where fex_type= ? and fex_product_id= ? and fex_frm_id = ? and fex_crop_year = ? order by fex_date",
                                                                     farmExpenseType,
                                                                     productId,
                                                                     farmId,
                                                                     cropYear);
        }
    }
}
