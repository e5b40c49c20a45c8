using System;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Event field. This is used to link a farm event to a specific field in a crop year
	/// </summary> 
	public class EventField : IDataModel
	{
		/// <summary>
		/// Gets or sets the row identifier.
		/// </summary>
		/// <value>The row identifier.</value>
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
		[PrimaryKey]
		public int evf_id { get; set; }

		/// <summary>
		/// Gets or sets the event id that this is linked.
		/// </summary>
		/// <value>The event identifier.</value>
		public int? evf_evt_id { get; set; }

		/// <summary>
		/// Gets or sets the field id that this is linked.
		/// </summary>
		/// <value>The fld identifier.</value>
		public int? evf_fld_id { get; set; }

		/// <summary>
		/// Gets or sets the crop year that this is linked.
		/// </summary>
		/// <value>The crop year.</value>
		public int? evf_crop_year { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="Mitevex.Core.DataModel.EventField"/> class.
		/// </summary>
		public EventField ()
		{
		}

		/// <summary>
		/// Gets the EventField with the specified identifier.
		/// </summary>
		/// <returns>The EventField.</returns>
		/// <param name="id">Identifier.</param>
		public IDataModel Get (int id)
		{
			// A missing id gives null, since the count is checked first.
			var item = Database.Instance.Query<EventField> ("Select * from EventField where evf_id = ?", id);
			return item.Count > 0 ? item [0] : null;
		}

		/// <summary>
		/// Gets the specified EventField.
		/// </summary>
		/// <returns>The ..</returns>
		/// <param name="fieldId">Field identifier.</param>
		/// <param name="cropYear">Crop year.</param>
		public static EventField GetByFieldAndCropYear (int fieldId, int cropYear)
		{
			// If several links exist for the same field and crop year, only the first row returned
			// is used, with no defined ordering.
			var list = Database.Instance.Query<EventField> ("Select * from EventField where evf_fld_id = ? and evf_crop_year = ?", fieldId, cropYear);
			// Returns null when no link exists, so callers must handle that case.
			if (list.Count > 0) {
				return list [0];
			}
			return null;
		}

		/// <summary>
		/// Gets the EventField by event identifier.
		/// </summary>
		/// <returns>The byFarmEvent.</returns>
		/// <param name="feId">Fe identifier.</param>
		public static EventField GetByFarmEventId (int feId)
		{
			// An event linked to several fields still yields only one link here.
			var list = Database.Instance.Query<EventField> ("Select * from EventField where evf_evt_id = ?", feId);
			if (list.Count > 0) {
				return list [0];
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
			return string.Format ("evf_id = {0}, evf_evt_id = {1}, evf_fld_id = {2}, evf_crop_year = {3} ", 
				evf_id,
				evf_evt_id,
				evf_fld_id,
				evf_crop_year);
		}

	}
}
