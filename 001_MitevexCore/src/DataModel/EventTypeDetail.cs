using System;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Event type detail.
	/// </summary>
	public class EventTypeDetail : IDataModel
	{

		/// <summary>
		/// Gets or sets the row identifier.
		/// </summary>
		/// <value>The row identifier.</value>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }

		/// <summary>
		/// Gets or sets the crc row version.
		/// </summary>
		/// <value>The crc row version.</value>
		public byte[] sys_row_version { get; set; }

		/// <summary>
		/// Gets or sets the identifier for this object.
		/// </summary>
		/// <value>The identifier.</value>
		public int etd_id { get; set; }

		/// <summary>
		/// Gets or sets the event type id that this is linked.
		/// </summary>
		/// <value>The event type identifier.</value>
		public int? etd_ety_id { get; set; }

		/// <summary>
		/// Gets or sets the description of this farm event.
		/// </summary>
		/// <value>The description for this farm event.</value>
		public string etd_description { get; set; }

		/// <summary>
		/// Gets or sets the sort order.
		/// </summary>
		/// <value>The sort order.</value>
		public int? etd_order { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="Mitevex.Core.DataModel.EventTypeDetail"/> class.
		/// </summary>
		public EventTypeDetail ()
		{
		}

		/// <summary>
		/// Gets the EventTypeDetail with the specified identifier.
		/// </summary>
		/// <returns>The EventTypeDetail.</returns>
		/// <param name="id">Identifier.</param>
		public IDataModel Get (int id)
		{
			// Returns null when no row matches; GetById below behaves the same way.
			var item = Database.Instance.Query<EventTypeDetail> ("Select * from EventTypeDetail where etd_id = ?", id);
			return item.Count > 0 ? item [0] : null;
		}

		/// <summary>
		/// Gets the specified EventTypeDetail .
		/// </summary>
		/// <returns>The by identifier.</returns>
		/// <param name="id">Identifier.</param>
		public static EventTypeDetail GetById (int id)
		{
			var item = Database.Instance.Query<EventTypeDetail> ("Select * from EventTypeDetail where etd_id = ?", id);
			return item.Count > 0 ? item [0] : null;
		}

		/// <summary>
		/// Gets the specified event type detail
		/// </summary>
		/// <returns>The by description.</returns>
		/// <param name="desc">Desc.</param>
		public static EventTypeDetail GetByDescription (string desc)
		{
			// Returns the first match or null. Descriptions are not filtered by event type, so the
			// same text under two types is ambiguous.
			var item = Database.Instance.Query<EventTypeDetail> ("Select * from EventTypeDetail where etd_description = ?", desc);
			if (item.Count > 0) {
				return item [0];
			}
			return null;
		}

		/// <summary>
		/// Inserts this instance.
		/// </summary>
		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		/// <summary>
		/// Updates this instance.
		/// </summary>
		public void Update ()
		{
			Database.Instance.Update (this);
		}

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		public void Delete ()
		{
			Database.Instance.Delete (this);
		}

		public string ToString ()
		{
			return string.Format ("etd_id = {0}, etd_ety_id = {1}, etd_description = {2}, etd_order = {3} ", 
				etd_id,
				etd_ety_id,
				etd_description,
				etd_order);
		}

	}
}
