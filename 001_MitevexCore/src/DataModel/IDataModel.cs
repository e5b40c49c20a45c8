/*
 * Contract for a stored row: id, version, and self load, insert, update, delete.
 */
using System;

namespace Mitevex.Core.DataModel
{
	public interface IDataModel
	{
		Guid sys_row_id { get; set; }
		byte[] sys_row_version { get; set; }

		IDataModel Get (int Id);
		void Insert ();
		void Update ();
		void Delete ();
	}
}
