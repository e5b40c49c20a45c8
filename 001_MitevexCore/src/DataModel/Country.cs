using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Country rows live in the system database: they are inserted and read back through it.
	/// </summary>
	public class Country : ISystemModel
	{
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int cnt_id{ get; set; }
		public string cnt_code{ get; set; }
		public string cnt_name{ get; set; }
		public int? cnt_order{ get; set; }

		public Country ()
		{
		}

		public ISystemModel Get (int id)
		{
			// Returns null when no country has this id.
			var item = Database.SystemInstance.Query<Country> ("Select * from Country where cnt_id = ?", id);
			return item.Count > 0 ? item[0] : null;
		}

		public static List<Country> GetAll ()
		{
			var list = Database.SystemInstance.Query<Country> ("Select * from Country");
			return list;
		}

		public void Insert ()
		{
			// Writes to the system database, where the reads in this class look too.
			Database.SystemInstance.Insert (this);
		}

		/// <summary>
		/// This hides object.ToString rather than overriding it, so code holding the item as object
		/// still gets the default text.
		/// </summary>
		public string ToString ()
		{
			return string.Format ("cnt_id = {0}, cnt_code = {1}, cnt_name = {2}, cnt_order = {3} ", 
				cnt_id,
				cnt_code,
				cnt_name,
				cnt_order);
		}
	}
}
