/*
 * Stores a session's tank mix line, with its total, carrier and target rate, as a row keyed by
 * sys_row_id in the local SQLite database. Get(int) always returns null, and writes pass the
 * object straight to Database.Instance.
 */
using System;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Represents the links between a Session and a TankMix
	/// </summary>
	public class SessionTankMix : IDataModel
	{
		[SQLite.PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public long snt_id { get; set; }

		#region Foreign Keys
		public long snt_ssn_id { get; set; }
		public long snt_cf_tank_mix_id { get; set; }
		#endregion

		public double snt_total { get; set; }
		public string snt_carrier { get; set; }
		public double snt_target_rate { get; set; }

		public IDataModel Get(int id)
		{
			return null;
		}

		public void Insert() { Database.Instance.Insert (this); }

		public void Update() { Database.Instance.Update (this); }

		public void Delete() { Database.Instance.Delete (this); }
	}
}
