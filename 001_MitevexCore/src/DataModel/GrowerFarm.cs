/*
 * Maps GrowerFarm rows, keyed by gfm_id and collected under one farm by a shared gfm_frm_id,
 * through Database.Instance. Get returns a single row by its key, and GetGrowersByFarmId returns
 * every row of one farm.
 */
using Mitevex.Core.DataModel;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class GrowerFarm : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public int gfm_id { get; set; }
		public int gfm_frm_id { get; set; }

		public string gfm_farm_name { get; set; }
		public string gfm_fsa_num { get; set; }

		/// <summary>
		/// Looks up by the primary key gfm_id, not gfm_frm_id; returns null when no row matches.
		/// </summary>
		public IDataModel Get( int id )
		{
			return Database.Instance.Query<GrowerFarm>( "Select * from GrowerFarm where gfm_id = ?", id ).FirstOrDefault();
		}

		public static List<GrowerFarm> GetGrowersByFarmId( int Id )
		{
			// Gives an empty list, not null, when the farm has no rows. No ORDER BY is given, so
			// the row order is whatever SQLite yields.
			return Database.Instance.Query<GrowerFarm>( "Select * from GrowerFarm where gfm_frm_id = ?", Id );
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
			return string.Format( "Id: {0}, Frm_id: {1}, farmName: {2}, fsa_num: {3}",
				gfm_id,
				gfm_frm_id,
				gfm_farm_name,
				gfm_fsa_num );
		}
	}
}
