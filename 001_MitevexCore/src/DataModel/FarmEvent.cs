/*
 * Row class for farm calendar events. Farm-wide lists filter on evt_frm_id, while per-field lists
 * join EventField on evf_evt_id, so an event appears under every field it is linked to. All lists
 * sort by evt_date, newest first.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// An event on the farm calendar, such as rainfall or an irrigation, for the farm or linked to
	/// fields through EventField.
	/// </summary>
	public class FarmEvent : IDataModel
	{
		/// <summary>
		/// Keyed by the Guid; evt_id, which Get and the EventField joins match on, has no key
		/// attribute.
		/// </summary>
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int evt_id { get; set; }
		public int? evt_frm_id { get; set; }
		public int? evt_type { get; set; }
		public int? evt_detail { get; set; }
		public DateTime? evt_date { get; set; }
		public int evt_crop_year { get; set; }
		public decimal? evt_rainfall { get; set; }
		public string evt_rainfall_unit { get; set; }
		public string evt_comments { get; set; }
		public string evt_source { get; set; }
		public string evt_transaction_id { get; set; }
		public string evt_transaction_src { get; set; }
		public string evt_transaction_user { get; set; }
		public DateTime? evt_transaction_date { get; set; }

		public FarmEvent ()
		{
		}

		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<FarmEvent> ("Select * from FarmEvent where evt_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public static List<FarmEvent> GetAllForFarm (int farmId)
		{
			return Database.Instance.Query<FarmEvent> ("Select * from FarmEvent where evt_frm_id = ? order by evt_date desc", farmId);
		}

		public static List<FarmEvent> GetAllForField (int fieldId)
		{
			// Selects only e.*, so the join adds no EventField columns, and no crop-year filter is
			// applied here.
			return Database.Instance.Query<FarmEvent> ("Select e.* from FarmEvent e join EventField ef on ef.evf_evt_id = e.evt_id where ef.evf_fld_id = ? order by e.evt_date desc", fieldId);
		}

		/// <summary>
		/// The field's rain and irrigation events of the crop year (those with an amount).
		/// </summary>
		public static List<FarmEvent> GetAllForFieldIrrigation (int fieldId, int cropYear)
		{
			// An event counts when evt_rainfall is not null, even when the amount is 0. The crop
			// year is taken from the link row's evf_crop_year, not from evt_crop_year.
			return Database.Instance.Query<FarmEvent> ("Select e.* from FarmEvent e join EventField ef on ef.evf_evt_id = e.evt_id where ef.evf_fld_id = ? and ef.evf_crop_year = ? and e.evt_rainfall is not null order by e.evt_date desc", fieldId, cropYear);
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
