/*
 * Maps a FuturesPrice row, keyed by sys_row_id, that holds the last, open, high, low, previous and
 * volume values for one fup_symbol. It reads and writes the row through Database.Instance.
 */
using SQLite;
using System;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class FuturesPrice : IDataModel
	{
        #region members

		#endregion

		#region properties
		/// <summary>
		/// The key is sys_row_id, not fup_id. Nothing in this mapping makes fup_id unique, so if
		/// two rows share one, Get returns whichever the query lists first.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int fup_id { get; set; }

		public int fup_fut_id { get; set; }

		public string fup_symbol { get; set; }

		public decimal? fup_last { get; set; }

		public decimal? fup_open { get; set; }

		public decimal? fup_high { get; set; }

		public decimal? fup_low { get; set; }

		public decimal? fup_previous { get; set; }

		public decimal? fup_volume { get; set; }

		public DateTime? fup_last_update { get; set; }

		#endregion

		#region constructors
		public FuturesPrice ()
		{

		}
		#endregion

		#region methods
		public IDataModel Get(int id)
		{
			// Returns the first row with this fup_id, or null when there is none.
			return Database.Instance.Query<FuturesPrice> ("Select * from FuturesPrice where fup_id = ?", id).FirstOrDefault ();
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

		/// <summary>
		/// Hidden with new rather than overriding, so it runs only on a FuturesPrice-typed
		/// reference. Null price fields and a null fup_last_update print as empty text.
		/// </summary>
		public new string ToString()
		{
			return string.Format ("fup_id = {0}, fup_fut_id = {1}, fup_symbol = {2}, fup_last = {3}, fup_open = {4}, fup_high = {5}, fup_low = {6}, fup_previous = {7}, fup_volume = {8}, fup_last_update = {9} ", fup_id, fup_fut_id, fup_symbol, fup_last, fup_open, fup_high, fup_low, fup_previous, fup_volume, fup_last_update);
		}
		#endregion
	}
}
