/*
 * Maps per-company Nematode rows and lists, for one farm, the nematodes its field reports named
 * recently or often. It joins FieldReportNematode to Nematode by name text and limits reports to
 * the farm's fields through FieldDetail. A lookup needs nem_id and nem_cmp_id together, so the
 * single-argument Get returns null.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class Nematode : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public int nem_id { get; set; }
		public int nem_cmp_id { get; set; }
		public string nem_name { get; set; }
		public int? nem_deleted { get; set; }

		public IDataModel Get( int id )
		{
			return null;
		}
		public IDataModel Get( int id, int cmpId )
		{
			return Database.Instance.Query<Nematode>( "Select * from Nematode where nem_id = ? and nem_cmp_id = ?", id, cmpId ).FirstOrDefault();
		}

		public static List<Nematode> GetAll( int cmpId )
		{
			return Database.Instance.Query<Nematode>( "Select * from Nematode where nem_cmp_id = ?", cmpId );
		}

		public static List<Nematode> GetRecent( int WithinDays, int cmpId, int farmId )
		{
			// Example: WithinDays 30 keeps reports dated strictly after this moment thirty days
			// ago.
			DateTime beginDate = DateTime.Now.AddDays( -Convert.ToDouble( WithinDays ) );
			// Only nem_id and nem_name match properties, because the MAX column has no alias.
			// nem_cmp_id and nem_deleted keep their default values in these results.
			return Database.Instance.Query<Nematode>( "Select n.nem_id, n.nem_name, MAX(frp_date) " +
				"from Nematode n " +
				"join FieldReportNematode frn on n.nem_name = frn.nem_identification " +
				"join FieldReport fr on frn.frp_id = fr.frp_id " +
				"where fr.frp_fld_id in (select fld_id from FieldDetail where " +
				"fld_frm_id = ?) " +
				"and fr.frp_date > ? and nem_cmp_id = ? " +
				"group by n.nem_id, n.nem_name " +
				"order by frp_date desc", farmId, beginDate, cmpId );
		}


		/// <summary>
		/// The parameters come in the order MinFrequency, cmpId, farmId, unlike Insect.GetFrequent,
		/// while the SQL binds farmId, cmpId, MinFrequency. HAVING keeps counts strictly above
		/// MinFrequency.
		/// </summary>
		public static List<Nematode> GetFrequent( int MinFrequency, int cmpId, int farmId )
		{
			return Database.Instance.Query<Nematode>( "Select n.nem_id, COUNT(n.nem_id) as total, " +
				"nem_cmp_id, " +
				"null as nem_agc_id, " +
				"n.nem_name, " +
				"null as nem_deleted " +
				"from Nematode n " +
				"join FieldReportNematode frn on n.nem_name = frn.nem_identification " +
				"join FieldReport fr on frn.frp_id = fr.frp_id " +
				"where fr.frp_fld_id in (select fld_id from FieldDetail " +
				"where fld_frm_id = ?) " +
				"and nem_cmp_id = ? " +
				"group by n.nem_id, n.nem_name " +
				"having total > ? " +
				"order by total desc ", farmId, cmpId, MinFrequency );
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
			return string.Format( "nem_id = {0}, nem_cmp_id = {1}, nem_name = {2}, nem_deleted = {3} ", nem_id, nem_cmp_id, nem_name, nem_deleted );
		}
	}
}
