/*
 * Maps GRS_Model rows, whose primary key is mdl_id, through Database.Instance. Get finds a row by
 * the separate nullable ID column, while Update and Delete locate the row by mdl_id, the primary
 * key sqlite-net uses for them, so the two identifiers are not interchangeable.
 */
using System;
using System.Linq;
using SQLite;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.DataModel
{
	public class GRS_Model : IDataModel
	{
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int? ID { get; set; }
		[PrimaryKey]
		public int mdl_id { get; set; }
		public string ModelDescription { get; set; }

		/// <summary>
		/// Returns null when no row has this ID.
		/// </summary>
		public IDataModel Get( int id )
		{
			return Database.Instance.Query<GRS_Model>( "Select * from GRS_Model where ID = ?", id ).FirstOrDefault();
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
			return string.Format( "ID = {0}, ModelDescription = {1} ", ID, ModelDescription );
		}
	}
}
