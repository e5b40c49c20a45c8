using System;
using System.Collections.Generic;
using SQLite;
using System.Linq;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Expense type.
	/// </summary>
	public class ExpenseType : IDataModel
	{
		/// <summary>
		/// Gets or sets the ext identifier.
		/// </summary>
		/// <value>The ext identifier.</value>
		[PrimaryKey]
		public int ext_id { get; set; }
		/// <summary>
		/// Gets or sets the type of the ext.
		/// </summary>
		/// <value>The type of the ext.</value>
		public string ext_type {get; set;}
		/// <summary>
		/// Gets or sets the ext group.
		/// </summary>
		/// <value>The ext group.</value>
		public string ext_group {get; set;}
		/// <summary>
		/// Gets or sets the name of the ext.
		/// </summary>
		/// <value>The name of the ext.</value>
		public string ext_name {get; set;}
		/// <summary>
		/// Gets or sets the ext expense rollup.
		/// </summary>
		/// <value>The ext expense rollup.</value>
		public int ext_expense_rollup {get; set;}
		/// <summary>
		/// Gets or sets the ext order.
		/// </summary>
		/// <value>The ext order.</value>
		public int? ext_order {get; set;}
		/// <summary>
		/// Gets or sets the ext color.
		/// </summary>
		/// <value>The ext color.</value>
		public string ext_color {get; set;}
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		/// <summary>
		/// Gets the expense type with the specified id.
		/// </summary>
		/// <returns>The expense type.</returns>
		/// <param name="id">Identifier.</param>
		public IDataModel Get (int id)
		{
			// Returns null when no row matches this id.
			return Database.Instance.Query<ExpenseType> ("Select * from ExpenseType where ext_id = ?", id).FirstOrDefault ();
		}

		/// <summary>
		/// Gets the expense type with the specified group.
		/// </summary>
		/// <returns>The expense type.</returns>
		/// <param name="extGroup">group.</param>
		public static List<ExpenseType> GetByGroup (string extGroup)
		{
			var expenseTypes = Database.Instance.Query<ExpenseType> ("Select * from ExpenseType where ext_group = ?", extGroup).ToList ();

			// An empty list is returned when the group has no types, never null.
			if (expenseTypes.Count > 0) {
				return expenseTypes;
			}
			return new List<ExpenseType> ();
		}

		/// <summary>
		/// Inserts the expense type.
		/// </summary>
		public void Insert ()
		{
			Database.Instance.Insert(this);
		}

		/// <summary>
		/// Updates the expense type.
		/// </summary>
		public void Update ()
		{
			Database.Instance.Update(this);
		}

		/// <summary>
		/// Deletes the expense type.
		/// </summary>
		public void Delete ()
		{
			Database.Instance.Delete(this);
		}
	}
}
