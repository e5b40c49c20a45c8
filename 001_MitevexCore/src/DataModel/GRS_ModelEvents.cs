/*
 * Maps GRS_ModelEvents rows, each tying a model (Model_Link, text) to an event description
 * (EventDescription_Link, matched against GRS_EventDescription.ID) with a SortOrder.
 * GRS_EventDescription.GetAllForCropId joins through this table and orders its results by
 * SortOrder.
 */
using System;
using System.Linq;
using SQLite;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.DataModel
{
	public class GRS_ModelEvents : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int? ID { get; set; }
		public int? EventDescription_Link { get; set; }
		public Int16 SortOrder { get; set; }
		public int met_id { get; set; }
		public string Model_Link { get; set; }

		/// <summary>
		/// Looks up by the nullable ID rather than the sys_row_id key, and returns null when
		/// nothing matches.
		/// </summary>
		public IDataModel Get( int id )
		{
			return Database.Instance.Query<GRS_ModelEvents>( "Select * from GRS_ModelEvents where ID = ?", id ).FirstOrDefault();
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
			return string.Format( "ID = {0}, EventDescription_Link = {1}, SortOrder = {2}, met_id = {3}, Model_Link = {4} ", ID, EventDescription_Link, SortOrder, met_id, Model_Link );
		}
	}
}
