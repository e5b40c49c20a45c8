/*
 * Maps EventType rows, each a pair of an id and a description. Get and GetById look a row up by
 * ety_id. Writes go through Database.Instance, keyed by sys_row_id.
 */
using System;
using System.Linq;
using SQLite;
namespace Mitevex.Core.DataModel
{
	public class EventType : IDataModel
	{
		/// <summary>
		/// The key is sys_row_id, not ety_id, so Update and Delete need that Guid set.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public int ety_id {get;set;}
		public string ety_description {get;set;}

		public IDataModel Get(int id)
		{
			// Returns null when no row matches, as GetById does.
			return Database.Instance.Query<EventType> ("Select * from EventType where ety_id = ?", id).FirstOrDefault ();
		}

		public static EventType GetById(int id)
		{
			var res = Database.Instance.Query<EventType>("Select * from EventType where ety_id = ?", id);

			if (res.Count > 0)
			{
				return res[0];
			}
			return null;
		}

		public void Insert()
		{
			Database.Instance.Insert(this);
		}

		public void Update()
		{
			Database.Instance.Update(this);
		}

		public void Delete()
		{
			Database.Instance.Delete(this);
		}

		public string ToString()
		{
			// A null description prints as empty text, e.g. "ety_description = ".
			return string.Format("ety_id = {0}, ety_description = {1} ", ety_id, ety_description);
		}
	}
}
