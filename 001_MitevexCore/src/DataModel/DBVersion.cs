/*
 * Keeps the schema version in a one-row DBVersion table. RetreiveVersion reads that row, or
 * returns the caller's own unsaved object when the table is empty. SaveVersion stamps the current
 * time and inserts or updates the row. The IDataModel Get, Insert, Update and Delete methods all
 * throw, so SaveVersion is the only writer shown here.
 */
using System;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Model for storing DbVersion.
	/// </summary>
	public class DBVersion : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		[PrimaryKey]
		public int Id { get; set;}
		public int Version {get; set;}
		public DateTime PatchedTime {get; set;}

		public DBVersion ()
		{
			// Id is fixed at 1 so that the Update in SaveVersion matches the single stored row by
			// primary key.
			this.Id = 1;
		}
		/// <summary>
		/// Retreives DbVersion.
		/// </summary>
		/// <returns>DbVersion.</returns>		
		public DBVersion RetreiveVersion()
		{
			var Ver = Database.Instance.Query<DBVersion> ("Select * from DBVersion");

			if (Ver.Count == 0)
			{
				// When nothing is stored yet, the method returns this, whose Version stays 0
				// unless a caller set it.
				return this;
			}
			else
			{
				return Ver [0];
			}
		}
		/// <summary>
		/// Saves DbVersion.
		/// </summary>
		/// <param name="Version">Version.</param>		
		public void SaveVersion(int Version)
		{
			var Ver = Database.Instance.Query<DBVersion> ("Select * from DBVersion");
			this.PatchedTime = DateTime.Now;
			this.Version = Version;

			// An empty table gets an insert. Otherwise the update matches the row whose Id equals
			// this object's Id, which the constructor sets to 1.
			if (Ver.Count == 0)
			{			
				Database.Instance.Insert (this);
			}
			else
			{
				Database.Instance.Update (this);
			}
		}

		public IDataModel Get(int Id)
		{
			throw new NotSupportedException ();
		}

		public void Insert()
		{
			throw new NotSupportedException ();
		}

		public void Update()
		{
			throw new NotSupportedException ();
		}

		public void Delete()
		{
			throw new NotSupportedException ();
		}
	}
}
