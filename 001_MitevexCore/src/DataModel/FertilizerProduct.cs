/*
 * Maps fertilizer product rows of a local SQLite table and gathers the queries that pick products
 * for selection lists. Instance members serve the IDataModel and ISearchable contracts. Get,
 * Insert, Update and Delete act on one row, and the display properties build the text a search
 * list shows. Static methods narrow the catalogue by company or farm, by past applications in a
 * crop year, by purchases, or by an organisation's materials. Several of these queries select only
 * a few columns, so the objects they return are filled only from prd_id, prd_type and
 * prd_description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.ViewModel;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    /// <summary>
    /// Rows are keyed by sys_row_id, while prd_id is the product number that every lookup and join
    /// here filters on.
    /// </summary>
    public class FertilizerProduct : IDataModel, ISearchable
    {
        [PrimaryKey]
        public Guid sys_row_id { get; set; }

        public byte[] sys_row_version { get; set; }

        public int prd_id { get; set; }

        public int? prd_status { get; set; }

        public string prd_type { get; set; }

        public string prd_nutrient_type { get; set; }

        public string prd_description { get; set; }

        public decimal? prd_n { get; set; }

        public decimal? prd_p { get; set; }

        public decimal? prd_k { get; set; }

        public decimal? prd_s { get; set; }

        public decimal? prd_mg { get; set; }

        public decimal? prd_ca { get; set; }

        public decimal? prd_cl { get; set; }

        public decimal? prd_b { get; set; }

        public decimal? prd_cu { get; set; }

        public decimal? prd_fe { get; set; }

        public decimal? prd_mn { get; set; }

        public decimal? prd_zn { get; set; }

        public double? prd_density { get; set; }

        public int? prd_order { get; set; }

        public int? prd_company_id { get; set; }

        public string prd_epa_num { get; set; }

        public decimal? prd_mo { get; set; }

        public int? prd_frm_id { get; set; }

        /// <summary>
        /// Returns 0 for every product. The product number lives in prd_id, which is what Get and
        /// GetById take.
        /// </summary>
        public int Id
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Concatenates description and type and leaves a trailing space. A null part becomes
        /// empty, so description "A" with a null type gives "A () ".
        /// </summary>
        public string DisplayValue1
        {
            get
            {
                return prd_description + " (" + this.prd_type + ") ";
            }
        }

        /// <summary>
        /// DisplayValue2, DisplayValue3 and SearchDate carry nothing for products: two empty
        /// strings and a null date.
        /// </summary>
        public string DisplayValue2
        {
            get
            {
                return "";
            }
        }

        public string DisplayValue3
        {
            get
            {
                return "";
            }
        }

        public DateTime? SearchDate
        {
            get
            {
                return null;
            }
        }
        public FertilizerProduct()
        {

        }

        /// <summary>
        /// Instance form of GetById for the IDataModel contract. It ignores this object's fields
        /// and returns the first row with the given prd_id, or null when none matches.
        /// </summary>
        public IDataModel Get(int id)
        {
            List<FertilizerProduct> fpList = Database.Instance.Query<FertilizerProduct>("Select * from FertilizerProduct where prd_id = ?", id);
            if (fpList != null && fpList.Count > 0)
            {
                return fpList[0];
            }
            return null;
        }

        public static FertilizerProduct GetById(int id)
        {
            List<FertilizerProduct> fpList = Database.Instance.Query<FertilizerProduct>("Select * from FertilizerProduct where prd_id = ?", id);
            if (fpList != null && fpList.Count > 0)
            {
                return fpList[0];
            }
            return null;
        }

        /// <summary>
        /// Returns the whole catalogue sorted by description, with no company, farm or status
        /// filter.
        /// </summary>
        public static List<FertilizerProduct> GetAll()
        {
            return Database.Instance.Query<FertilizerProduct>("Select * from FertilizerProduct order by prd_description");
        }

        /// <summary>
        /// A cmpId of -1 skips the view and returns the whole catalogue, and farmId is then
        /// ignored. Otherwise a product qualifies when the company-farm view links it to the
        /// company or to the farm. No distinct is applied, so a product matched by several view
        /// rows appears once per matching row.
        /// </summary>
        public static List<FertilizerProduct> GetAllByCmpId(int cmpId, int farmId)
        {
            if (cmpId != -1)
            {
                return Database.Instance.Query<FertilizerProduct>("Select f.* from FertilizerProduct f join CompanyFarmFertilizerView v on f.prd_id = v.cfv_prd_id where (v.cfv_cmp_id = ? or v.ffv_frm_id = ?) order by prd_description", cmpId, farmId);
            }
            else
            {
                return Database.Instance.Query<FertilizerProduct>("Select * from FertilizerProduct order by prd_description");
            }
        }

        /// <summary>
        /// Returns the product named by the application-product rows with this aap_id. Distinct
        /// collapses repeated joins to the same product row, and null comes back when nothing
        /// matches.
        /// </summary>
        public static FertilizerProduct GetByActualApplicationId(int aaId)
        {
            List<FertilizerProduct> fpList = Database.Instance.Query<FertilizerProduct>("Select distinct fp.* from FertilizerProduct fp join ActualApplicationProduct s on fp.prd_id = s.aap_prd_id where s.aap_id = ?", aaId);
            if (fpList != null && fpList.Count > 0)
            {
                return fpList[0];
            }
            return null;
        }

        /// <summary>
        /// Ranks products by how many application-product rows in the farm's crop year refer to
        /// them, most used first. FertilizerProduct has no cnt property, so the count only drives
        /// the ordering. The having clause keeps every group, since an inner join yields at least
        /// one row per group.
        /// </summary>
        public static List<FertilizerProduct> GetFrequent(int farmId, int cropYear)
        {
            return Database.Instance.Query<FertilizerProduct>(@"Select p.prd_id, p.prd_type, p.prd_description, COUNT(p.prd_id) as cnt from FertilizerProduct p 
                                                                join ActualApplicationProduct ap on ap.aap_prd_id = p.prd_id 
                                                                join SoilPlacementActual sa on ap.aap_spa_id = sa.spa_id
                                                                where sa.spa_frm_id = ? and sa.spa_crop_year = ?
                                                                group by p.prd_id, p.prd_type, p.prd_description 
                                                                having COUNT(p.prd_id) > 0 
                                                                order by cnt desc", farmId, cropYear);
        }


        /// <summary>
        /// The cutoff is now minus days. For example, days = 7 at noon on the 10th keeps
        /// applications dated strictly after noon on the 3rd. Each product appears once with its
        /// latest application date as date, sorted oldest first because order by defaults to
        /// ascending. There is no date property here, so that column only sets the order.
        /// </summary>
        public static List<FertilizerProduct> GetRecent(int days, int farmId, int cropYear)
        {
            DateTime spaDate = DateTime.Now.AddDays(-Convert.ToDouble(days));
            return Database.Instance.Query<FertilizerProduct>(@"Select p.*, MAX(sa.spa_date) as date from FertilizerProduct p 
                                                                join ActualApplicationProduct ap on ap.aap_prd_id = p.prd_id 
                                                                join SoilPlacementActual sa on ap.aap_spa_id = sa.spa_id 
                                                                where sa.spa_date > ? and sa.spa_frm_id = ? and sa.spa_crop_year = ?
                                                                group by p.prd_id, p.prd_type, p.prd_description 
                                                                order by date", spaDate, farmId, cropYear);
        }

        /// <summary>
        /// Finds products with a farm expense in the given crop year, matched through
        /// fex_product_id. The inner join to FarmExpenseFertilizer keeps only expenses that have at
        /// least one row there. Only id, description and type are selected.
        /// </summary>
        public static List<FertilizerProduct> GetPurchased(int farmId, int cropYear)
        {
            return Database.Instance.Query<FertilizerProduct>(@"select distinct prd_id, prd_description, prd_type from FertilizerProduct
                                                                       inner join FarmExpense on prd_id=fex_product_id
                                                                       inner join FarmExpenseFertilizer on fex_id = fef_fex_id 
                                                                       where fex_frm_id= ? and fex_crop_year= ? group by prd_id",farmId,cropYear);
        }

        /// <summary>
        /// A null orgId returns an empty list without querying. Otherwise the products are those
        /// referenced by the organisation's non-retired Material rows with TypeID 2 and a non-null
        /// product link.
        /// </summary>
        public static List<FertilizerProduct> GetMyMaterials(long? orgId)
        {
            if(!orgId.HasValue){
                return new List<FertilizerProduct>();
            }
            int ferTypeId = 2;
            return Database.Instance.Query<FertilizerProduct>(@"Select p.prd_id, p.prd_type, p.prd_description from FertilizerProduct p 
                                                                    where p.prd_id in (select distinct ads_FertilizerProducts_ID from Material where TypeID = ? and OrgID = ? and ads_FertilizerProducts_ID is not null and IsRetired = 0)
                                                                    group by p.prd_id, p.prd_type, p.prd_description",ferTypeId, orgId.Value);
        }

        /// <summary>
        /// Applies the same company-or-farm rule as GetAllByCmpId, plus an exact prd_type match.
        /// There is no -1 shortcut here, so the view filter always applies.
        /// </summary>
        public static List<FertilizerProduct> GetByType(string fertType, int cmpId, int farmId)
        {
            return Database.Instance.Query<FertilizerProduct>(@"Select * from FertilizerProduct fp
                                                    join CompanyFarmFertilizerView cfv on fp.prd_id = cfv.cfv_prd_id
                                                    where (cfv.cfv_cmp_id = ? or cfv.ffv_frm_id = ?) and prd_type = ? 
                                                    order by prd_description", cmpId, farmId, fertType);
        }

        /// <summary>
        /// Reads a unit price from the farm expenses linked to this product through
        /// FarmExpenseFertilizer. With no order by, the price comes from whichever matching row the
        /// query yields first. It returns 0 when no row exists, so a zero result can also mean
        /// there is no purchase record.
        /// </summary>
        public static decimal GetProductPrice(int fertId)
        {
            List<SqlLiteDataWrapper> valList = Database.Instance.Query<SqlLiteDataWrapper>(@"Select fex_unit_price as DecimalVal from FarmExpense 
                    join FarmExpenseFertilizer on fef_fex_id = fex_id
                    where fef_prd_id = ?", fertId);

            if (valList != null && valList.Count > 0)
            {
                return valList[0].DecimalVal;
            }
            return 0M;
        }

        /// <summary>
        /// Builds one label in the prd_description column: description, type in brackets, then
        /// nutrient type, so "A", "B", "C" gives "A (B) C". In SQLite, || with any null operand
        /// yields null, so a product missing any of these parts comes back with a null description.
        /// No other fields are selected.
        /// </summary>
        public static List<FertilizerProduct> GetProductNameForCropInput(int fertId)
        {
            return Database.Instance.Query<FertilizerProduct>(@"select prd_description || ' (' || prd_type || ')' || ' ' || prd_nutrient_type prd_description from FertilizerProduct 
                                                                where prd_id= ?", fertId);
        }

        /// <summary>
        /// Insert, Update and Delete pass this object to Database.Instance. Update and Delete
        /// locate the row by the sys_row_id primary key.
        /// </summary>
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
        /// Declared without override, so it runs only when the static type is FertilizerProduct.
        /// Calls through an object reference, including string formatting, use object.ToString
        /// instead.
        /// </summary>
        public string ToString()
        {
            return string.Format("prd_id = {0}, prd_status = {1}, prd_type = {2}, prd_nutrient_type = {3}, prd_description = {4}, prd_n = {5}, prd_p = {6}, prd_k = {7}, prd_s = {8}, prd_mg = {9}, prd_ca = {10}, prd_cl = {11}, prd_b = {12}, prd_cu = {13}, prd_fe = {14}, prd_mn = {15}, prd_zn = {16}, prd_density = {17}, prd_order = {18}, prd_company_id = {19}, prd_epa_num = {20}, prd_mo = {21}, prd_frm_id = {22} ", 
            this.prd_id, this.prd_status, this.prd_type, this.prd_nutrient_type, this.prd_description, this.prd_n, this.prd_p, this.prd_k, this.prd_s, this.prd_mg, this.prd_ca, this.prd_cl, this.prd_b, this.prd_cu, this.prd_fe, this.prd_mn, this.prd_zn, this.prd_density, this.prd_order, this.prd_company_id, this.prd_epa_num, this.prd_mo, this.prd_frm_id);
        }

    }
}
