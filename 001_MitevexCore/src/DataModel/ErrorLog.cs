using System;
using System.Collections.Generic;
using SQLite;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	public class ErrorLog : ISystemModel, ISearchable
	{
		/// <summary>
		/// Gets or sets the identifier. This is from the log viewer, SearchItem needs this auto-generated int
		/// </summary>
		/// <value>The identifier.</value>
		[PrimaryKey]
		[AutoIncrement]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the log row identifier.
		/// </summary>
		/// <value>The log row identifier.</value>
		public Guid sys_row_id { get; set; }

		/// <summary>
		/// Gets or sets the crc row version.
		/// </summary>
		/// <value>The crc row version.</value>
		public byte[] sys_row_version { get; set; }

		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		/// <value>The error message.</value>
		public string ErrorMessage { get; set; }

		/// <summary>
		/// Gets or sets the error time.
		/// </summary>
		/// <value>The error time.</value>
		public DateTime ErrorTime { get; set; }

		/// <summary>
		/// Gets or sets the stack trace.
		/// </summary>
		/// <value>The stack trace.</value>
		public string StackTrace { get; set; }

		/// <summary>
		/// Relative DateTime text displayed on the left in the system log search item
		/// </summary>
		/// <value>The display value1.</value>
		public string DisplayValue1 {
			// Uses a 24-hour day.month.year format, for example "14:05:09 - 3.7.2021".
			get { return ErrorTime.ToString ("HH:mm:ss - d.M.yyyy"); }
		}

		/// <summary>
		/// just some default
		/// </summary>
		/// <value>The display value2.</value>
		public string DisplayValue2 {
			get { return ""; }
		}

		/// <summary>
		/// Just some default.
		/// </summary>
		/// <value>The display value3.</value>
		public string DisplayValue3 {
			get { return ""; }
		}

		/// <summary>
		/// Date that this will get sorted on in the search log.
		/// </summary>
		/// <value>The search date.</value>
		public DateTime? SearchDate {
			get { return ErrorTime; }
		}

		/// <summary>
		/// Gets the specified identifier.
		/// </summary>
		/// <returns>The ErrorLog.</returns>
		/// <param name="Id">Identifier.</param>
		public ISystemModel Get (int Id)
		{
			var item = Database.SystemInstance.Query<ErrorLog> ("Select * from ErrorLog where id = ?", Id);
			// Returns null when no log row has this id.
			return item.Count > 0 ? item [0] : null;
		}

		/// <summary>
		/// Gets all errors to show in the system log.
		/// </summary>
		/// <returns>The all errors.</returns>
		public static List<ErrorLog> GetAllErrors ()
		{
			var list = Database.SystemInstance.Query<ErrorLog> ("Select * from ErrorLog order by ErrorTime desc");
			return list;
		}

		/// <summary>
		/// Inserts this instance.
		/// </summary>
		public void Insert ()
		{
			Database.SystemInstance.Insert (this);
		}

		/// <summary>
		/// Does nothing
		/// </summary>
		public void Update ()
		{
			//nothing to do here
		}

		/// <summary>
		/// Not implemented because this is a system error log that should never be deleted.
		/// </summary>
		public void Delete ()
		{

		}

		public string ToString ()
		{
			// The date has no year or time, so this text cannot place an error exactly.
			return "Error at: " + ErrorTime.ToString ("ddd, MMM. dd") + " Message: " + ErrorMessage + " \n StackTrace: " + StackTrace;
		}
	}
}
