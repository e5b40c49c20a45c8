/*
 * Maps the FarmCommoditySaleUnit table and exposes each unit through ISearchable. The Id comes
 * from csu_id, the first display value is the name, the second is the abbreviation, and there is
 * no third value or date. Lookups go by csu_id, but the primary key is sys_row_id, so Update and
 * Delete match rows on sys_row_id and an instance must keep the Guid it was loaded with. Insert
 * assigns neither id, so whatever values the instance holds are stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using Mitevex.Core.Util;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	public class FarmCommoditySaleUnit : IDataModel, ISearchable
    {
        [PrimaryKey]
        public Guid sys_row_id { set; get; }
        public byte[] sys_row_version { get; set; }
        public Int32 csu_id { get; set; }
        public String csu_name { get; set; }
        public String csu_abbreviation { get; set; }
        public Boolean csu_deleted { get; set; }
        public Int32 csu_order { get; set; }

        public int Id
        {
            get
            {
                return csu_id;
            }
        }
        public string DisplayValue1
        {
            get
            {
                return csu_name;
            }
        }
        public string DisplayValue2
        {
            get
            {
                return csu_abbreviation;
            }
        }
        public string DisplayValue3
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// Always null, so a sale unit carries no date for search.
        /// </summary>
        public DateTime? SearchDate
        {
            get
            {
                return null;
            }
        }
        

        public FarmCommoditySaleUnit()
        {
        }

        /// <summary>Returns the instance of IDataModel  denotes by the id</summary>
        /// <param name="id">The row id of the instance to retrieve</param>
        public IDataModel Get(int id)
        {
            // Returns null when no row has this id, as GetById does.
            return Database.Instance.Query<FarmCommoditySaleUnit>("Select * from FarmCommoditySaleUnit where csu_id = ?", id).FirstOrDefault();
        }

        /// <summary>Returns the list of all instances of FarmCommoditySaleUnit</summary>
        public static List<FarmCommoditySaleUnit> GetAll()
        {
            // Includes units with csu_deleted set and applies no order, so csu_order plays no part
            // here.
            return Database.Instance.Query<FarmCommoditySaleUnit>("Select * from FarmCommoditySaleUnit");
        }

        /// <summary>
        /// Same lookup as Get but typed: returns the first matching row, or null when none matches.
        /// </summary>
        public static FarmCommoditySaleUnit GetById(int id)
        {
            var saleUnit = Database.Instance.Query<FarmCommoditySaleUnit>("Select * from FarmCommoditySaleUnit where csu_id = ?", id);
            if (saleUnit != null && saleUnit.Count() > 0)
            {
                return saleUnit[0];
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
        //end of insert/update/delete methods


        public string ToString()
        {
            return string.Format(@"csu_id = {0}, csu_name = {1}, csu_abbreviation = {2}, csu_deleted = {3}, csu_order = {4} ",
                    csu_id, csu_name, csu_abbreviation, csu_deleted, csu_order );
        }

    }
}
