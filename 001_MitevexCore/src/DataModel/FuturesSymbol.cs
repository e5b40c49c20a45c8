/*
 * Maps a FuturesSymbol row, keyed by sys_row_id, and offers lookups by fut_id, by exact fut_symbol
 * and over the whole table. Writes are sent to Database.Instance.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class FuturesSymbol : IDataModel
	{
        #region members

		#endregion

		#region properties
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int fut_id { get; set; }

		public string fut_symbol { get; set; }

		public int? fut_datafeed_cents { get; set; }

		public int? fut_csu_id { get; set; }

		public string fut_description { get; set; }
		#endregion

		#region constructors
		public FuturesSymbol ()
		{

		}

		/// <summary>
		/// Fills only fut_id, fut_symbol and fut_datafeed_cents; the key and the remaining fields
		/// keep their defaults until set.
		/// </summary>
		public FuturesSymbol (int fut_id, string fut_symbol, int? fut_datafeed_cents)
		{
			this.fut_id = fut_id;
			this.fut_symbol = fut_symbol;
			this.fut_datafeed_cents = fut_datafeed_cents;
		}
		#endregion

		#region methods
		public IDataModel Get(int id)
		{
			// Returns null when no row has this fut_id.
			return Database.Instance.Query<FuturesSymbol> ("Select * from FuturesSymbol where fut_id = ?", id).FirstOrDefault ();
		}

		/// <summary>
		/// Returns every row in the order the database gives it, with no filtering or sorting.
		/// </summary>
		public static List<FuturesSymbol> GetAll()
		{
			return Database.Instance.Query<FuturesSymbol> ("Select * from FuturesSymbol");
		}

		/// <summary>
		/// Matches fut_symbol as SQL equality compares it and returns the first hit, or null when
		/// the list is empty.
		/// </summary>
		public static FuturesSymbol GetBySymbol(string symbol)
		{
			List<FuturesSymbol> symbols = Database.Instance.Query<FuturesSymbol> ("Select * from FuturesSymbol where fut_symbol = ?", symbol);

			if (symbols.Count > 0)
				return symbols [0];
			else
				return null;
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

		public new string ToString()
		{
			return string.Format ("fut_id = {0}, fut_symbol = {1}, fut_datafeed_cents = {2} ", fut_id, fut_symbol, fut_datafeed_cents);
		}
		#endregion
	}
}
