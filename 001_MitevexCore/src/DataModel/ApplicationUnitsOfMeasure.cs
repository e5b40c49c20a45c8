/*
 * Maps rows of the ApplicationUnitsOfMeasure table, reached through Database.Instance, and shows
 * each row in search lists through the Id and DisplayValue properties. The static lookups by
 * company, GetAll, GetAllAbbreviations and GetByAbbreviation, skip rows whose aum_deleted is set.
 * The id lookups ignore both company and aum_deleted. Insert, Update and Delete write the whole
 * object back, keyed by sys_row_id.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using SQLite;
using System.Linq;

using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	public class ApplicationUnitsOfMeasure : IDataModel, ISearchable
	{
		/// <summary>
		/// The Guid sys_row_id is the primary key, so Update and Delete locate the row by it and
		/// not by aum_id.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int aum_id { get; set; }
		public string aum_name { get; set; }
		public string aum_abbreviation { get; set; }
		public int aum_cmp_id { get; set; }
		/// <summary>
		/// Queries treat a row as deleted whenever this is not null, whatever text it holds.
		/// </summary>
		public string aum_deleted { get; set; }
		public string aum_conversion_code { get; set; }

		public int Id {
			get {
				return aum_id;
			}
		}

		public string DisplayValue1 {
			get {
				return aum_name;
			}
		}

		public string DisplayValue2 {
			get {
				return aum_abbreviation;
			}
		}

		public string DisplayValue3 {
			get {
				// Units have no third display value, so search lists get an empty string here.
				return "";
			}
		}

		public DateTime? SearchDate {
			get {
				return null;
			}
		}

		public ApplicationUnitsOfMeasure ()
		{
		}

        public IDataModel Get(int id)
        {
            // Returns null when no row has this aum_id, as GetById does.
            return Database.Instance.Query<ApplicationUnitsOfMeasure>("Select * from ApplicationUnitsOfMeasure where aum_id = ?", id).FirstOrDefault();
        }

		public static List<ApplicationUnitsOfMeasure> GetAll(int cmpId)
		{
			return Database.Instance.Query<ApplicationUnitsOfMeasure>("Select * from ApplicationUnitsOfMeasure where aum_cmp_id = ? and aum_deleted is null", cmpId);
		}

		public static List<string> GetAllAbbreviations(int cmpId)
		{
			// The trim test drops blank abbreviations as well as null ones, e.g. "  " trims to ''
			// and is excluded.
			var aum = Database.Instance.Query<ApplicationUnitsOfMeasure>("Select * from ApplicationUnitsOfMeasure where aum_cmp_id = ? and aum_abbreviation is not null and trim(aum_abbreviation) is not '' and aum_deleted is null", cmpId);

			// When no row matches, the method returns null rather than an empty list, so callers
			// must check for null before using the result.
			if (aum != null && aum.Count > 0)
			{
				return aum.Select(x => x.aum_abbreviation).ToList();
			}

			return null;
		}

		public static ApplicationUnitsOfMeasure GetByAbbreviation(string abbr, int cmpId)
		{
			// Only the company's live rows match, as in GetAll.
			var aum = Database.Instance.Query<ApplicationUnitsOfMeasure>("Select * from ApplicationUnitsOfMeasure where aum_abbreviation = ? and aum_cmp_id = ? and aum_deleted is null", abbr, cmpId);

			// Without an order by, if several live rows share the abbreviation, which one comes
			// first is not fixed by the SQL.
			if (aum.Count > 0)
			{
				return aum[0];
			}

			return null;
		}

        /// <summary>
        /// Deleted rows and rows of any company are found here too.
        /// </summary>
        public static ApplicationUnitsOfMeasure GetById(int id)
        {
            var aum = Database.Instance.Query<ApplicationUnitsOfMeasure>("Select * from ApplicationUnitsOfMeasure where aum_id = ?", id);

            if (aum.Count > 0)
            {
                return aum[0];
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

		public string ToString()
		{
			// Null fields print as empty text, e.g. aum_deleted null gives "aum_deleted = ,".
			return string.Format("aum_id = {0}, aum_name = {1}, aum_abbreviation = {2}, aum_cmp_id = {3}, aum_deleted = {4}, aum_conversion_code = {5} ", aum_id, aum_name, aum_abbreviation, aum_cmp_id, aum_deleted, aum_conversion_code);
		}

	}
}
