/*
 * Maps a yield unit-of-measure row, scoped to a company through yum_cmp_id, and exposes it to
 * search lists through ISearchable with the name and abbreviation as display values. Static
 * readers fetch all units, only non-deleted units, or single units. Two queries derive seed units
 * by cutting abbreviations at the slash. Writes go to Database.Instance keyed by sys_row_id, while
 * lookups use yum_id together with the company id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.ViewModel;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class YieldUnitsOfMeasure : IDataModel, ISearchable
	{
        [PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        public int yum_id {get; set;}
		public string yum_name {get; set;}
		public string yum_abbreviation {get; set;}
		public int yum_cmp_id {get; set;}
        public string yum_deleted {get; set;}
		public string yum_conversion_code {get; set;}

		/// <summary>
		/// Search lists see the unit through these members: Id is yum_id, the first two display
		/// values are the name and abbreviation, and the third value and the date are always empty.
		/// </summary>
		public int Id
		{
			get{ return this.yum_id; }
		}
		public string DisplayValue1
		{
            get { return this.yum_name; }
		}
		public string DisplayValue2
		{
            get { return this.yum_abbreviation; }
		}
		public string DisplayValue3
		{
			get{ return ""; }
		}
		public DateTime? SearchDate
		{
			get{ return null;}
		}

		public YieldUnitsOfMeasure ()
		{
		}

		/// <summary>
		/// The one-argument Get from IDataModel ignores the id and returns null. Lookups need the
		/// overload that also takes the company id.
		/// </summary>
		public IDataModel Get (int id)
		{
			return null;
		}
		public IDataModel Get (int id, int cmpId)
		{
			// Returns null when nothing matches, like GetById.
			return Database.Instance.Query<YieldUnitsOfMeasure>("Select * from YieldUnitsOfMeasure where yum_id = ? and yum_cmp_id = ? ", new object[]{id, cmpId}).FirstOrDefault();
		}

		public static List<YieldUnitsOfMeasure> GetAll(int cmpId)
		{
			return Database.Instance.Query<YieldUnitsOfMeasure>("Select * from YieldUnitsOfMeasure where yum_cmp_id = ? and yum_deleted is null", new object[]{cmpId});
		}

		public static List<YieldUnitsOfMeasure> GetAllSeedUnits(int cmpId)
		{
            // The self-join keeps shared units (company -1) whose ids are also active for the
            // given company, and only abbreviations that contain a slash. SQLite's substr with
            // start 0 returns one character fewer than the length given, so 'bu/ac', with the
            // slash at position 3, gives 'bu'.
            return Database.Instance.Query<YieldUnitsOfMeasure>("select substr(a.yum_abbreviation, 0, instr(a.yum_abbreviation, '/')) yum_abbreviation from YieldUnitsOfMeasure a " +
                                                                       "inner join YieldUnitsOfMeasure b on a.yum_id=b.yum_id " +
                                                                       "where b.yum_cmp_id= ? and a.yum_cmp_id=-1 and b.yum_deleted is null and a.yum_abbreviation like '%/%' " +
                                                                       "order by a.yum_abbreviation", cmpId);	
		}

		public static List<String> GetAllAbbreviations(int cmpId)
		{
			var yumLst = Database.Instance.Query<YieldUnitsOfMeasure>("Select * from YieldUnitsOfMeasure where yum_cmp_id = ? ", new object[]{cmpId});
			// An empty result gives null rather than an empty list, and deleted units are included
			// here, unlike in GetAll.
			if (yumLst != null && yumLst.Count > 0)
			{
				return yumLst.Select(x => x.yum_abbreviation).ToList();
			}
			return null;
        }
		public static List<String> GetAllAbbreviationsForCropInputsSeed(int cmpId)
		{
			// Uses the same prefix cut as GetAllSeedUnits, but distinct removes repeats such as
			// two units that both give 'bu', and the sort ignores case. Null comes back when
			// nothing matches.
			var yumLst = Database.Instance.Query<YieldUnitsOfMeasure>("select distinct substr(a.yum_abbreviation, 0, instr(a.yum_abbreviation, '/')) yum_abbreviation from YieldUnitsOfMeasure a " +
                                                                       "inner join YieldUnitsOfMeasure b on a.yum_id=b.yum_id " +
                                                                       "where b.yum_cmp_id= ? and a.yum_cmp_id=-1 and b.yum_deleted is null and a.yum_abbreviation like '%/%' " +
                                                                       "order by lower(a.yum_abbreviation)", new object[]{ cmpId });
			if (yumLst != null && yumLst.Count > 0)
			{
				return yumLst.Select(x => x.yum_abbreviation).ToList();
			}
			return null;
        }

		public static YieldUnitsOfMeasure GetByAbbreviation (string abbr, int cmpId)
		{
			// Deleted units are not filtered out here. When several rows match, the first is
			// returned, and null comes back when none do.
			var yumLst = Database.Instance.Query<YieldUnitsOfMeasure>("Select * from YieldUnitsOfMeasure where yum_abbreviation = ? and yum_cmp_id = ? ", new object[]{abbr, cmpId});
			if (yumLst != null && yumLst.Count > 0)
			{
				return yumLst[0];
			}
			return null;
		}

		public static YieldUnitsOfMeasure GetById (int id, int cmpId)
		{
			var yumLst = Database.Instance.Query<YieldUnitsOfMeasure>("Select * from YieldUnitsOfMeasure where yum_id = ? and yum_cmp_id = ? ", new object[]{id, cmpId});
			if (yumLst != null && yumLst.Count > 0)
			{
				return yumLst[0];
			}
			return null;
		}

		public void Insert ()
		{
			Database.Instance.Insert(this);
		}

		public void Update ()
		{
			Database.Instance.Update(this);
		}

		public void Delete ()
		{
			Database.Instance.Delete(this);
		}

		// For troubleshooting	
		public string ToString ()
		{
			return String.Format("yum_id = {0}, yum_name = {1}, yum_abbreviation = {2}, yum_cmp_id = {3}, yum_deleted = {4}, yum_conversion_code = {5} ", this.yum_id, this.yum_name, this.yum_abbreviation, this.yum_cmp_id, this.yum_deleted, this.yum_conversion_code);
		}
	}
}
