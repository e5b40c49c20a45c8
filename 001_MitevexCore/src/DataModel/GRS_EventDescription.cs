/*
 * Maps GRS_EventDescription rows, keyed by sys_row_id but looked up by the nullable ID column, and
 * works out which event descriptions apply to a crop type. GetAllForCropId and GetGrowthStage are
 * static queries, while Get, Insert, Update and Delete act on one instance through
 * Database.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.DataModel
{
	public class GRS_EventDescription : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int? ID { get; set; }
		public string EventDescription { get; set; }
		public int edt_id { get; set; }

		/// <summary>
		/// Queries by ID, which is nullable and is not the primary key; returns null when
		/// nothing matches.
		/// </summary>
		public IDataModel Get( int id )
		{
			return Database.Instance.Query<GRS_EventDescription>( "Select * from GRS_EventDescription where ID = ?", id ).FirstOrDefault();
		}

		public static List<GRS_EventDescription> GetAllForCropId( int cropId )
		{
			// Walks from CodeCropType to its growth stage model, then to the GRS_ModelEvents rows
			// of that model, then to the descriptions they link to, in SortOrder. DISTINCT drops
			// repeats when one description is linked more than once, and an unknown cropId yields
			// an empty list.
			return Database.Instance.Query<GRS_EventDescription>(
				"SELECT distinct ED.* " +
				"FROM GRS_EventDescription ED " +
				"JOIN GRS_ModelEvents ME on ME.EventDescription_Link = ED.ID JOIN CodeCropType cct " +
				"on ME.Model_Link = cct.cct_growth_stage_model where cct.cct_id = ? " +
				"order by ME.SortOrder", cropId );
		}

		public static string GetGrowthStage( int stageId )
		{
			var result = Database.Instance.Query<GRS_EventDescription>( "Select distinct * " +
			  "FROM GRS_EventDescription " +
			  "where ID = ? ", stageId );
			if( result != null && result.Count > 0 )
			{
				return result[0].EventDescription;
			}
			return "";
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
			return string.Format( "ID = {0}, EventDescription = {1}, edt_id = {2} ", ID, EventDescription, edt_id );
		}
	}
}
