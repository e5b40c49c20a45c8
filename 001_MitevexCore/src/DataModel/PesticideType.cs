/*
 * Maps a PesticideType row, keyed by sys_row_id, with a type, a name and an optional expense
 * grouping, and reads a single row by psl_id.
 */
using SQLite;
using System;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	public class PesticideType : IDataModel
	{
        #region members

		#endregion

		#region properties
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		public byte[] sys_row_version { get; set; }

		public int psl_id { get; set; }

		public string psl_type { get; set; }

		public string psl_name { get; set; }

		public int? psl_expense_grouping { get; set; }

		#endregion

		#region constructors
		public PesticideType ()
		{

		}

		/// <summary>
		/// Sets only the four psl_ fields; sys_row_id and sys_row_version keep their defaults until
		/// set.
		/// </summary>
		public PesticideType (int psl_id, string psl_type, string psl_name, int? psl_expense_grouping)
		{
			this.psl_id = psl_id;
			this.psl_type = psl_type;
			this.psl_name = psl_name;
			this.psl_expense_grouping = psl_expense_grouping;
		}
		#endregion

		#region implement IDataModel
		public IDataModel Get(int id)
		{
			// Returns null when no type has this psl_id.
			return Database.Instance.Query<PesticideType> ("Select * from PesticideType where psl_id = ?", id).FirstOrDefault ();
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
		/// Hidden with new, so only PesticideType-typed calls use it. A null psl_expense_grouping
		/// prints as empty text.
		/// </summary>
		public new string ToString()
		{
			return string.Format ("psl_id = {0}, psl_type = {1}, psl_name = {2}, psl_expense_grouping = {3} ", psl_id, psl_type, psl_name, psl_expense_grouping);
		}
		#endregion
	}
}
