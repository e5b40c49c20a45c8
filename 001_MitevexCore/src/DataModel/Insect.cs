/*
 * Maps per-company Insect rows and finds, for one farm, the insects its field reports named
 * recently or often. Rows are keyed by sys_row_id, and a lookup needs both ins_id and ins_cmp_id,
 * so the single-argument Get returns null. GetRecent and GetFrequent join FieldReportInsect to
 * Insect by name text, not by id, and limit reports to the farm's fields through FieldDetail.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
	public class Insect : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public int ins_id { get; set; }
		public int ins_cmp_id { get; set; }
		public string ins_name { get; set; }
		public int? ins_deleted { get; set; }
		public string ins_scientific_name { get; set; }
		public string ins_description { get; set; }

		public IDataModel Get( int id )
		{
			return null;
		}

		public IDataModel Get( int id, int cmpId )
		{
			return Database.Instance.Query<Insect>( "Select * from Insect where ins_id = ? and ins_cmp_id = ?", id, cmpId ).FirstOrDefault();
		}

		public static List<Insect> GetAll( int cmpId )
		{
			return Database.Instance.Query<Insect>( "Select * from Insect where ins_cmp_id = ?", cmpId );
		}

		public static List<Insect> GetRecent( int WithinDays, int cmpId, int farmId )
		{
			// Example: WithinDays 7 at noon today keeps reports dated after noon seven days ago;
			// the comparison is strict.
			DateTime fromDate = DateTime.Now.AddDays( -Convert.ToDouble( WithinDays ) );
			// Each insect appears once, ordered by its latest matching report date. Insect has no
			// frp_date property, so that aggregated date only drives the ordering.
			return Database.Instance.Query<Insect>( "Select i.ins_id, " +
				"i.ins_description, " +
				"i.ins_scientific_name, " +
				"i.ins_name, " +
				"MAX(frp_date) as frp_date, " +
				"i.ins_cmp_id " +
				"from Insect i " +
				"join FieldReportInsect fri on i.ins_name = fri.ins_identification " +
				"join FieldReport fr on fri.frp_id = fr.frp_id " +
				"where fr.frp_fld_id in (select fld_id from " +
				"FieldDetail where fld_frm_id = ?) " +
				"and fr.frp_date > ? and ins_cmp_id = ? " +
				"group by i.ins_id, i.ins_description, " +
				"i.ins_scientific_name, i.ins_name " +
				"order by frp_date desc", farmId, fromDate, cmpId );
		}


		public static List<Insect> GetFrequent( int MinFrequency, int farmId, int cmpId )
		{
			// COUNT counts the joined report entries per insect, and HAVING keeps counts strictly
			// above MinFrequency, so MinFrequency 2 keeps insects with three or more entries.
			// ins_deleted comes back null for every row, whatever is stored.
			return Database.Instance.Query<Insect>( "Select i.ins_id, " +
				"i.ins_name, " +
				"COUNT(i.ins_id) as total, " +
				"ins_cmp_id, " +
				"null as ins_agc_id, " +
				"i.ins_description, " +
				"i.ins_scientific_name, " +
				"null as ins_deleted " +

				"from Insect i " +
				"join FieldReportInsect fri on i.ins_name = fri.ins_identification " +
				"join FieldReport fr on fri.frp_id = fr.frp_id " +
				"where fr.frp_fld_id in (select fld_id from FieldDetail " +
				"where fld_frm_id = ?) " +
				"and ins_cmp_id = ? " +
				"group by i.ins_id, i.ins_name, i.ins_description, " +
				"i.ins_scientific_name " +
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
			return string.Format( "ins_id = {0}, ins_cmp_id = {1}, ins_name = {2}, ins_deleted = {3}, ins_scientific_name = {4}, ins_description = {5} ", ins_id, ins_cmp_id, ins_name, ins_deleted, ins_scientific_name, ins_description );
		}
	}
}
