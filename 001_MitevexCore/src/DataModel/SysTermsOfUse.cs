using System;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Terms of use shown to the user, kept in the system database.
	/// </summary>
	public class SysTermsOfUse : ISystemModel
	{
		[PrimaryKey]
		public int Id { get; set; }
		public string Terms { get; set; }
		public DateTime? AcceptedDate { get; set; }
	}
}
