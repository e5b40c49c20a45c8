/*
 * Maps PesticideRateUnit rows, which are kept per company by pun_cmp_id and keyed by sys_row_id,
 * so a lookup pairs pun_id with a company id and the single-argument Get returns null. The three
 * array and list queries join the table to itself. They return values from rows stored with
 * pun_cmp_id -1 whose pun_id also appears among the given company's rows, and they give null
 * instead of an empty collection when nothing qualifies.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class PesticideRateUnit : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int pun_id { get; set; }
		public string pun_abrev { get; set; }
		public string pun_description { get; set; }
		public string pun_active { get; set; }
		public int pun_cmp_id { get; set; }
		public string pun_deleted { get; set; }
		public string pun_conversion_code { get; set; }

		public IDataModel Get( int id )
		{
			return null;
		}

		public IDataModel Get( int id, int cmpId )
		{
			return Database.Instance.Query<PesticideRateUnit>( "Select * from PesticideRateUnit where pun_id = ? and pun_cmp_id = ?", id, cmpId ).FirstOrDefault();
		}

		public static List<PesticideRateUnit> GetAll( int cmpId )
		{
			return Database.Instance.Query<PesticideRateUnit>( "Select * from PesticideRateUnit where pun_cmp_id = ? order by pun_id", cmpId );
		}

		public static List<PesticideRateUnit> GetAllWithConversionCodes( int cmpId )
		{
			// Reads the company's own rows. Only NULL codes are excluded here, so empty-string
			// codes still appear, unlike in the self-join queries.
			return Database.Instance.Query<PesticideRateUnit>(
				"Select * from PesticideRateUnit " +
				"where pun_conversion_code is not null " +
				"and pun_cmp_id = ? order by pun_id", cmpId );
		}

		public static string[] GetAllAbbrvsWithConversionCodes( int cmpId )
		{
			// Example: if the company holds two rows with pun_id 5, the -1 row with pun_id 5 joins
			// twice and its abbreviation appears twice.
			var allOfThe = Database.Instance.Query<PesticideRateUnit>(
				@"Select a.* from PesticideRateUnit a
                inner join PesticideRateUnit b on a.pun_id = b.pun_id
                where b.pun_cmp_id = ? and a.pun_cmp_id = -1 and a.pun_conversion_code is not null and a.pun_conversion_code is not '' order by a.pun_id", cmpId );
			if( allOfThe != null && allOfThe.Count > 0 )
			{
				return allOfThe.Select( x => x.pun_abrev ).ToArray();
			}
			return null;
		}

		public static string[] GetAllConCodes( int cmpId )
		{
			// Grouping by code gives one entry per distinct active code, tagged with its highest
			// pun_id. For example, one code on pun_id 3 and pun_id 7 comes back once, with pun_id
			// 7.
			var result = Database.Instance.Query<PesticideRateUnit>(
				@"Select distinct Max(a.pun_id) as pun_id, a.pun_conversion_code from PesticideRateUnit a 
                inner join PesticideRateUnit b on a.pun_id = b.pun_id 
                where a.pun_active = 'Y' and a.pun_conversion_code is not null and a.pun_conversion_code != '' and a.pun_cmp_id = -1 and b.pun_cmp_id = ? group by a.pun_conversion_code order by a.pun_id", cmpId );
			if( result != null && result.Count > 0 )
			{
				return result.Select( x => x.pun_conversion_code ).ToArray();
			}
			return null;
		}

		public static List<string> GetAllAbbreviationsForCropInputsPesticide( int cmpId )
		{
			// Returns pun_conversion_code values, not pun_abrev, sorted by code. There is no
			// active filter, and repeats are kept.
			var allOfThose = Database.Instance.Query<PesticideRateUnit>(
			   @"select a.pun_conversion_code from PesticideRateUnit a
                       inner join PesticideRateUnit b on a.pun_id = b.pun_id
                       where b.pun_cmp_id = ? and a.pun_cmp_id = -1 and a.pun_conversion_code is not null and a.pun_conversion_code is not ''
                       order by a.pun_conversion_code", cmpId );
			if( allOfThose != null && allOfThose.Count > 0 )
			{
				return allOfThose.Select( x => x.pun_conversion_code ).ToList();
			}
			return null;
		}

		public void Insert()
		{
			Database.Instance.Insert( this );
		}

		public void Update()
		{
			Database.Instance.Update( this );
		}
		public void Delete()
		{
			Database.Instance.Delete( this );
		}
		public string ToString()
		{
			return string.Format( "pun_id = {0}, pun_abrev = {1}, pun_description = {2}, pun_active = {3}, pun_cmp_id = {4}, pun_deleted = {5}, pun_conversion_code = {6} ", pun_id, pun_abrev, pun_description, pun_active, pun_cmp_id, pun_deleted, pun_conversion_code );
		}
	}
}
