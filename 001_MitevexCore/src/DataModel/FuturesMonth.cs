/*
 * Maps a FuturesMonth row and reads and writes it through Database.Instance; sys_row_id is the
 * table key, while lookups use the fum_id column.
 */
using SQLite;
using System;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class FuturesMonth : IDataModel
	{
		#region properties

		/// <summary>
		/// Because the key is sys_row_id, nothing in this mapping makes fum_id unique, and Get
		/// keeps only the first match.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int fum_id { get; set; }

		public int fum_fut_id { get; set; }

		public int fum_month { get; set; }

		public string fum_symbol { get; set; }

		#endregion

		public FuturesMonth ()
		{ }

		#region IDataModel implemenation
		public IDataModel Get(int id)
		{
			// Looks up by fum_id, not by the key column. Returns null when nothing matches.
			return Database.Instance.Query<FuturesMonth> ("Select * from FuturesMonth where fum_id = ?", id).FirstOrDefault ();
		}

		public void Insert()
		{
			Database.Instance.Insert (this);
		}

		public void Update()
		{
			Database.Instance.Update (this);
		}

		public void Delete()
		{
			Database.Instance.Delete (this);
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Declared with new, so only FuturesMonth-typed calls use it. The text covers the four
		/// fum_ columns and leaves out sys_row_id and sys_row_version.
		/// </summary>
		public new string ToString()
		{
			return String.Format ("fum_id = {0}, fum_fut_id = {1}, fum_month = {2}, fum_symbol = {3} ", fum_id, fum_fut_id, fum_month, fum_symbol);
		}
		#endregion
	}
}
