/*
 * Maps a benchmark icon entry with a name, description, url and display order. It supports lookup
 * by key, a full list in fbi_order, and insert, update and delete through the shared Database
 * instance.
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
    public class FieldBenchmarkIcon : IDataModel
    {
        #region Public Attributes
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        /// <summary>
        /// fbi_id is the key used by Update and Delete, not the Guid above.
        /// </summary>
        [PrimaryKey]
        public int fbi_id { get; set; }
        public string fbi_name { get; set; }
        public string fbi_description { get; set; }
        public string fbi_url { get; set; }
        public int fbi_order { get; set; }
        #endregion
        #region Functions
        /// <summary>
        /// Returns null when no row has the id.
        /// </summary>
        public IDataModel Get(int id)
        {

            return Database.Instance.Query<FieldBenchmarkIcon>("Select * from FieldBenchmarkIcon where fbi_id = ?", id).FirstOrDefault();
        }

        /// <summary>
        /// Ordered by fbi_order so callers receive icons in display sequence; an empty table gives
        /// an empty list.
        /// </summary>
        public static List<FieldBenchmarkIcon> GetAll()
        {

            return Database.Instance.Query<FieldBenchmarkIcon>("Select * from FieldBenchmarkIcon order by fbi_order");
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
        #endregion
        #region Overrides
        /// <summary>
        /// Lists the key, name, description, url and order as name = value pairs.
        /// </summary>
        public String ToString()
        {
            return string.Format(
                "fbi_id = {0}, fbi_name = {1}, fbi_description = {2}, fbi_url = {3}, fbi_order = {4} "
                , fbi_id, fbi_name, fbi_description, fbi_url, fbi_order);
        }


        #endregion
    }

}
