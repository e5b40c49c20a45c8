/*
 * Maps rows of the ActualApplicationProduct table, keyed by aap_id, each carrying a product id,
 * rate, price, density and impregnation fields, and filterable by aap_spa_id. Static finders run
 * SQL against the shared Database.Instance and return mapped lists or a single row. The instance
 * methods write the object itself back through the same connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class ActualApplicationProduct : IDataModel
    {
        public ActualApplicationProduct() { }

        /// <summary>
        /// [PrimaryKey] marks aap_id as the table key for the SQLite mapping; sys_row_id below is
        /// an ordinary column here.
        /// </summary>
        [PrimaryKey]
        public int aap_id { get; set; }
        public int? aap_spa_id { get; set; }//SoilPlacementID
        public int? aap_prd_id { get; set; }
        public double? aap_rate { get; set; }
        public decimal? aap_price { get; set; }
        public decimal? aap_density { get; set; }
        public bool? aap_impregnated { get; set; }
        public int? aap_imp_aap_id { get; set; }
        public decimal? aap_imp_rate { get; set; }
        public string aap_imp_unit { get; set; }
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        public IDataModel Get(int id)
        {
            // Returns null when no row has this id.
            return Database.Instance.Query<ActualApplicationProduct>("Select * from ActualApplicationProduct where aap_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Runs the same query as GetAllBySoilPlacementId and keeps only the first row, or returns
        /// null when nothing matches. The SQL has no ORDER BY, so when several rows share the id,
        /// which one comes first is up to SQLite.
        /// </summary>
        public static ActualApplicationProduct GetFirstBySoilPlacementId(int spId)
        {
            List<ActualApplicationProduct> list = Database.Instance.Query<ActualApplicationProduct>("Select * from ActualApplicationProduct where aap_spa_id = ?", spId);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        public static List<ActualApplicationProduct> GetAllBySoilPlacementId(int spId)
        {
            return Database.Instance.Query<ActualApplicationProduct>("Select * from ActualApplicationProduct where aap_spa_id = ?", spId);
        }

        /// <summary>
        /// Unlike GetAllBySoilPlacementId, an empty table gives null rather than an empty list, so
        /// callers must check for null before iterating.
        /// </summary>
        public static List<ActualApplicationProduct> GetAll()
        {
            List<ActualApplicationProduct> list = Database.Instance.Query<ActualApplicationProduct>("Select * from ActualApplicationProduct");
            if (list != null && list.Count > 0)
            {
                return list;
            }
            return null;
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
        /// Lists every mapped column as name = value pairs; sys_row_version is a byte array, so
        /// String.Format prints its type name rather than its bytes.
        /// </summary>
        public string ToString()
        {
            return String.Format("aap_id = {0}, aap_spa_id = {1}, aap_prd_id = {2}, aap_rate = {3}, aap_price = {4}, aap_density = {5}, aap_impregnated = {6}, aap_imp_aap_id = {7}, aap_imp_rate = {8}, aap_imp_unit = {9}, sys_row_id = {10}, sys_row_version = {11}", aap_id, aap_spa_id, aap_prd_id, aap_rate, aap_price, aap_density, aap_impregnated, aap_imp_aap_id, aap_imp_rate, aap_imp_unit, sys_row_id, sys_row_version);
        }
    }
}
