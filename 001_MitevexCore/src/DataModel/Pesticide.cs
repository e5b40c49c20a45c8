/*
 * Maps the Pesticide table of the local SQLite store onto a class and offers static queries that
 * build pesticide pick lists for a company, farm, crop year or organization. All reads and writes
 * go through the shared Database.Instance connection. Get, GetById and GetAll load whole rows. The
 * other list queries select only pst_id and pst_name, so the objects they return are partly filled
 * and suit display only. Insert, Update and Delete write the instance as it stands, keyed on
 * sys_row_id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.Util;

namespace Mitevex.Core.DataModel
{
    public class Pesticide : IDataModel
    {
        /// <summary>
        /// sys_row_id is the primary key, so Update and Delete find the row by this Guid. The id
        /// lookups in this class filter on pst_id instead.
        /// </summary>
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int pst_id { get; set; }
        public string pst_name { get; set; }
        public string pst_group { get; set; }
        public string pst_type { get; set; }
        public int? pst_company_id { get; set; }
        public string pst_company { get; set; }
        public string pst_units { get; set; }
        public double? pst_rate { get; set; }
        public int? pst_cmp_id { get; set; }
        public string pst_epa_num { get; set; }
        public string pst_pcp_num { get; set; }
        public string pst_deleted { get; set; }
        public string pst_service_import { get; set; }
        public string pst_signal_word { get; set; }
        public string pst_rei { get; set; }
        public decimal? pst_rei_hours { get; set; }
        public string pst_physical_state { get; set; }
        public decimal? pst_density { get; set; }
        public string pst_density_units { get; set; }
        public string pst_default_unit_usa { get; set; }
        public string pst_default_unit_ca { get; set; }
        public int? pst_greenbook_id { get; set; }
        public string pst_no_compliance_requirement { get; set; }
        public DateTime pst_active_date { get; set; }
        public DateTime pst_expiry_date { get; set; }
        public int pst_pst_id_parent { get; set; }
        public int? pst_frm_id { get; set; }


        public Pesticide()
        {
        }

        /// <summary>
        /// The instance this is called on is not read; only id selects the row. It returns the
        /// first row with that pst_id, or null when none matches.
        /// </summary>
        public IDataModel Get(int id)
        {
            var results = Database.Instance.Query<Pesticide>("Select * from Pesticide where pst_id = ?", id);
            if (results != null && results.Count > 0)
            {
                return results[0];
            }

            return null;
        }

        public static List<Pesticide> GetAll()
        {
            return Database.Instance.Query<Pesticide>("Select * from Pesticide " +
                                                        "order by pst_name");
        }

        /// <summary>
        /// A cmpId of -1 skips every filter, including the date check, and returns all pesticides.
        /// Any other value keeps pesticides that CompanyFarmPesticideView links to the company or
        /// to the farm, and whose active window covers the current moment. DateTime('now') is
        /// SQLite's current UTC time. In both branches only pst_id and pst_name are filled.
        /// sys_row_id stays the empty Guid, so Update or Delete on one of these objects does not
        /// address the row it came from.
        /// </summary>
        public static List<Pesticide> GetAllByCmpId(int cmpId, int farmId)
        {
            if (cmpId != -1)
            {
                // The join has no distinct or group by, so a pesticide linked through several view
                // rows, say once for the company and once for the farm, comes back once per view
                // row.
                return Database.Instance.Query<Pesticide>("Select p.pst_id, p.pst_name from Pesticide p join CompanyFarmPesticideView pv on p.pst_id = pv.pcv_pst_id " +
                                                            "where (pv.pcv_cmp_id = ? or pv.pfv_frm_id = ?) " +
                                                            "and p.pst_active_date <= DateTime('now') and p.pst_expiry_date >= DateTime('now') " +
                                                            "order by pst_name", cmpId, farmId);
            }
            else
            {
                return Database.Instance.Query<Pesticide>("Select p.pst_id, p.pst_name from Pesticide p " +
                                            "order by pst_name");
            }
        }

        /// <summary>
        /// Gathers each use of a pesticide on the farm in the crop year from two kinds of record.
        /// Type 'A' rows are dated by their ProductApplicationDetail start, and type 'R' rows by
        /// their FieldReport date. The group by folds these into one row per pesticide, so a
        /// pesticide used three times through details and once through a report appears once. The
        /// max(startdate) column matches no property and is dropped, and the list is sorted by
        /// name.
        /// </summary>
        public static List<Pesticide> GetFrequent(int farmID, int cropYear)
        {
            // Each half binds crop year before farm, which is why cropYear and farmID are passed
            // twice in that order.
            return Database.Instance.Query<Pesticide>("select pst_id, pst_name, max(t.startdate) " +
                                                        "from (" +
                                                        "select p.pst_id, p.pst_name, pd.pad_datetime_start startdate " +
                                                        "from Pesticide p " +
                                                        "join PesticideApplication pa on pa.pta_pst_id = p.pst_id " +
                                                        "join ProductApplicationDetail pd on pa.pta_pad_id = pd.pad_id " +
                                                        "where pa.pta_crop_year = ? and pa.pta_frm_id = ? and pa.pta_type = 'A' " +
                                                        "" +
                                                        "union all " +
                                                        "" +
                                                        "select p.pst_id, p.pst_name, fr.frp_date startdate " +
                                                        "from Pesticide p " +
                                                        "join PesticideApplication pa on pa.pta_pst_id = p.pst_id " +
                                                        "join FieldReport fr on pa.pta_frp_id = fr.frp_id " +
                                                        "where pa.pta_crop_year = ? and pa.pta_frm_id = ? and pa.pta_type = 'R' " +
                                                        ") t " +
                                                        "group by t.pst_id, t.pst_name " +
                                                        "order by pst_name", cropYear, farmID, cropYear, farmID);
        }

        /// <summary>
        /// Uses the same two sources as GetFrequent, cut to records dated after a point one month
        /// before the current local time.
        /// </summary>
        public static List<Pesticide> GetRecent(int farmId, int cropYear)
        {
            // AddMonths clamps the day to the end of a shorter month. A run on the 31st of a month
            // that follows a 30-day month therefore uses the 30th of the previous month as the
            // cutoff.
            DateTime oneMonthAgo = System.DateTime.Now.AddMonths(-1);
            // The cutoff is passed as a DateTime, so the connection binds it in the same form it
            // uses for stored dates. There is no space before "from", which gives
            // "MAX(startdate)from".
            return Database.Instance.Query<Pesticide>("select pst_id, pst_name, MAX(startdate)" +
                                                        "from (" +
                                                        "select p.pst_id, p.pst_name, pd.pad_datetime_start startdate " +
                                                        "from Pesticide p " +
                                                        "join PesticideApplication pa on pa.pta_pst_id = p.pst_id " +
                                                        "join ProductApplicationDetail pd on pa.pta_pad_id = pd.pad_id " +
                                                        "where pd.pad_datetime_start > ? and pa.pta_crop_year= ? and pa.pta_frm_id= ? and pa.pta_type = 'A' " +
                                                        "" +
                                                        "union all " +
                                                        "" +
                                                        "select p.pst_id, p.pst_name, fr.frp_date startdate " +
                                                        "from Pesticide p " +
                                                        "join PesticideApplication pa on pa.pta_pst_id = p.pst_id " +
                                                        "join FieldReport fr on pa.pta_frp_id = fr.frp_id " +
                                                        "where fr.frp_date > ? and pa.pta_crop_year= ? and pa.pta_frm_id= ? and pa.pta_type = 'R' " +
                                                        ") t " +
                                                        "group by t.pst_id, t.pst_name " +
                                                        "order by pst_name", oneMonthAgo, cropYear, farmId, oneMonthAgo, cropYear, farmId);
        }

        /// <summary>
        /// Lists pesticides bought for the farm in the crop year. A pesticide needs a FarmExpense
        /// whose fex_product_id equals pst_id, and that expense needs at least one
        /// FarmExpensePesticide row, since both joins are inner. Distinct collapses several
        /// expenses for one product into one entry.
        /// </summary>
        public static List<Pesticide> GetPurchased(int farmId, int cropYear)
        {
            return Database.Instance.Query<Pesticide>("select distinct pst_id, pst_name from Pesticide " +
                                                        "inner join FarmExpense on pst_id=fex_product_id " +
                                                        "inner join FarmExpensePesticide on fex_id = fep_fex_id " +
                                                        "where fex_frm_id= ? and fex_crop_year= ? " +
                                                        "order by pst_name", farmId, cropYear);
        }

        /// <summary>
        /// A missing orgId returns an empty list without touching the database. Otherwise it keeps
        /// pesticides referenced by non-retired Material rows of the organization whose TypeID
        /// equals typePesticideId and whose ads_Pesticides_ID is set.
        /// </summary>
        public static List<Pesticide> GetMyMaterials(long? orgId)
        {
            if (!orgId.HasValue)
            {
                return new List<Pesticide>();
            }

            var typePesticideId = 4;
            return Database.Instance.Query<Pesticide>("Select p.pst_id, p.pst_name from Pesticide p " +
                                                        "where p.pst_id in (select distinct ads_Pesticides_ID from Material where TypeID = ? and OrgID = ? and ads_Pesticides_ID is not null and IsRetired = 0) " +
                                                        "group by p.pst_id, p.pst_name " +
                                                        "order by pst_name", typePesticideId, orgId.Value);
        }


        /// <summary>
        /// Like Get, this returns null when no row matches.
        /// </summary>
        public static Pesticide GetById(int id)
        {
            // Returns the full row already typed as Pesticide, so callers need no cast from
            // IDataModel.
            return Database.Instance.Query<Pesticide>("Select * from Pesticide where pst_id = ?", id).FirstOrDefault();
        }

        public void Insert()
        {
            // Writes every mapped property as a new row, and sys_row_id is stored as given. Two
            // inserts with the same Guid collide on the primary key.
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
        /// Declared without override, this hides object.ToString. It runs only through a
        /// Pesticide-typed reference; formatting or a call through object prints the default type
        /// name.
        /// </summary>
        public string ToString()
        {
            return string.Format("pst_id = {0}, pst_name = {1}, pst_group = {2}, pst_type = {3}, pst_company_id = {4}" +
            ", pst_company = {5}, pst_units = {6}, pst_rate = {7}, pst_cmp_id = {8}, pst_epa_num = {9}, pst_pcp_num = {10}" +
            ", pst_deleted = {11}, pst_service_import = {12}, pst_signal_word = {13}, pst_rei = {14}, pst_rei_hours = {15}" +
            ", pst_physical_state = {16}, pst_density = {17}, pst_density_units = {18}, pst_default_unit_usa = {19}" +
            ", pst_default_unit_ca = {20}, pst_greenbook_id = {21}, pst_no_compliance_requirement = {22}, pst_active_date = {23}" +
            ", pst_expiry_date = {24}, pst_pst_id_parent = {25}, pst_frm_id = {26} "
            , pst_id, pst_name, pst_group, pst_type, pst_company_id, pst_company, pst_units, pst_rate, pst_cmp_id
            , pst_epa_num, pst_pcp_num, pst_deleted, pst_service_import, pst_signal_word, pst_rei, pst_rei_hours
            , pst_physical_state, pst_density, pst_density_units, pst_default_unit_usa, pst_default_unit_ca, pst_greenbook_id
            , pst_no_compliance_requirement, pst_active_date, pst_expiry_date, pst_pst_id_parent, pst_frm_id);
        }
    }
}
