/*
 * Stores one harvest line of a session as a row in the local SQLite database keyed by sys_row_id:
 * the commodity, quantity, area, moisture, unit price and total income. Get(int) always returns
 * null, and Insert, Update and Delete pass the row to Database.Instance.
 */
using System;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents the links between a Session and a harvested commodity
	/// </summary>
    public class SessionHarvest : IDataModel
    {
        [SQLite.PrimaryKey]
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
		public long snh_id { get; set; }

		#region Foreign Keys
		public long snh_ssn_id { get; set; }
		public int? snh_cf_master_commodity_id { get; set; }
		#endregion

		public double snh_qty { get; set; }
		public decimal snh_area { get; set; }
		public decimal snh_moisture { get; set; }
		public decimal snh_unit_price { get; set; }
		public decimal snh_total_income { get; set; }

		public IDataModel Get(int id)
		{
			return null;
		}

		public void Insert() { Database.Instance.Insert (this); }

		public void Update() { Database.Instance.Update (this); }

		public void Delete() { Database.Instance.Delete (this); }
    }
}
