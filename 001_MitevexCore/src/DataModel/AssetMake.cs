using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// A maker of fleet assets, by code.
	/// </summary>
	public class AssetMake : IDataModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		[PrimaryKey]
		public String am_code { get; set; }
		public String am_name { get; set; }

		public AssetMake ()
		{
		}

		/// <summary>
		/// Makes are keyed by code, so a lookup by number finds nothing.
		/// </summary>
		public IDataModel Get (int id)
		{
			return null;
		}

		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		public void Update ()
		{
			Database.Instance.Update (this);
		}

		public void Delete ()
		{
			Database.Instance.Delete (this);
		}
	}
}
