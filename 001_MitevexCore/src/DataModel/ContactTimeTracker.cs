/*
 * Stores clock records for a contact (ctr_fcn_id), each with start and end times, offsets and GPS
 * points, keyed by the integer ctr_id. The queries split records by ctr_tts_id: the current and
 * available lookups take value 1 (the current lookup also takes 2), and the clocked-out list takes
 * any value except 1. GetAllClockedOutRecordsForSummary adds up elapsed seconds per start date and
 * counts an open record up to the present.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using SQLite;

using System.Linq;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.DataModel
{
	public class ContactTimeTracker : IDataModel
	{
		/// <summary>
		/// The primary key here is the integer ctr_id, so Update and Delete match on it rather than
		/// on sys_row_id.
		/// </summary>
		[PrimaryKey]
		public int ctr_id { get; set; }
		public int ctr_fcn_id { get; set; }
		public int ctr_tts_id { get; set; }
		public DateTime ctr_start_time { get; set; }
		public TimeSpan ctr_start_time_offset { get; set; }
		public DateTime? ctr_end_time { get; set; }
		public TimeSpan? ctr_end_time_offset { get; set; }
		public decimal? ctr_start_gps_lat { get; set; }
		public decimal? ctr_start_gps_long { get; set; }
		public decimal? ctr_end_gps_lat { get; set; }
		public decimal? ctr_end_gps_long { get; set; }
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public IDataModel Get(int Id)
		{
			var Ctr = Database.Instance.Query<ContactTimeTracker>("Select * from ContactTimeTracker where ctr_id = ?", Id);

			if(Ctr.Count > 0)
			{
				return Ctr [0];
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

		public IDataModel GetCurrentContactTimeTracker(int fcnId)
		{
            // Sorting ctr_tts_id ascending first makes any row with 1 win over rows with 2, and
            // then the latest start within that value wins; e.g. a 2 row started today loses to a
            // 1 row from yesterday.
            var CTTs = Database.Instance.Query<ContactTimeTracker>("Select * From ContactTimeTracker where (ctr_tts_id = 1 or ctr_tts_id = 2) and ctr_fcn_id = ? order by ctr_tts_id,ctr_start_time desc", fcnId);

            if (CTTs.Count > 0)
            {
                return CTTs[0];
            }
            return null;
        }

        public static List<ContactTimeTracker> GetCurrentAvailableContractTimeTracker(int fcnId)
        {
            // When the contact has no matching rows this returns null, not an empty list; the next
            // two methods do the same.
            var CTTs = Database.Instance.Query<ContactTimeTracker>("Select * From ContactTimeTracker where ctr_tts_id = 1 and ctr_fcn_id = ?", fcnId);

            if (CTTs.Count > 0)
            {
                return CTTs.ToList();
            }
            return null;
        }

        public static List<ContactTimeTracker> GetAllClockedOutRecords(int fcnId)
		{
			// The != 1 test takes every other ctr_tts_id value, 2 among them.
			var CTTs = Database.Instance.Query<ContactTimeTracker>("Select * From ContactTimeTracker where ctr_tts_id != 1 and ctr_fcn_id = ?", fcnId);

            if (CTTs.Count > 0)
            {
                return CTTs.ToList();
            }
            return null;
        }

        public static List<ContactTimeTracker> GetContactTimeTrackerRecordsByFarmContactId(int fcnId)
        {
            var CTTs = Database.Instance.Query<ContactTimeTracker>("Select * From ContactTimeTracker where ctr_fcn_id = ?", fcnId);

            if (CTTs.Count > 0)
            {
                return CTTs.ToList();
            }
            return null;
        }

		public static List<ContactTimeTrackerSummaryViewModel> GetAllClockedOutRecordsForSummary(int fcnId)
		{
			// All the contact's records are loaded, whatever their ctr_tts_id.
			var CTTs = Database.Instance.Query<ContactTimeTracker>("Select * From ContactTimeTracker where ctr_fcn_id = ?", fcnId);

            if (CTTs.Count > 0)
            {
                var ctts = CTTs.ToList();
				// The list is seeded with the first record's date and zero seconds so the inner
				// loop has an entry to compare against; that record's time is added when the loop
				// reaches it.
				var dates = new List<ContactTimeTrackerSummaryViewModel>() { new ContactTimeTrackerSummaryViewModel() { Date = ctts[0].ctr_start_time.Date} };
				foreach(var ctt in ctts)
				{
					// The stored offset columns are not used; both times are converted implicitly
					// to DateTimeOffset before subtracting.
					DateTimeOffset endTime;
					if (ctt.ctr_end_time.HasValue)
					{
						endTime = ctt.ctr_end_time.Value;
					}
					else
						endTime = DateTimeOffset.Now;
					
					// The loop walks a copy because dates.Add inside it would otherwise change the
					// list being enumerated and throw.
					foreach(var date in dates.ToList())
					{
						if (!ctt.ctr_start_time.Date.Equals(date.Date))
						{
							// A new date is added once, since later entries of the copy find it
							// through Contains. For example, 9:00–10:00 on one day and 8:00–8:30
							// on the next give two entries, of 3600 and 1800 seconds.
							if(!dates.Select(x=>x.Date).ToList().Contains(ctt.ctr_start_time.Date))
							{
								dates.Add(new ContactTimeTrackerSummaryViewModel()
								{
									Date = ctt.ctr_start_time.Date,
									TotalSeconds = (endTime - ctt.ctr_start_time).TotalSeconds
								});
							}
						}
						else
						{
							date.TotalSeconds += (endTime - ctt.ctr_start_time).TotalSeconds;
						}
					}
				}
                
				return dates;
            }
            // A contact with no records gets an empty list here, unlike the other list methods,
            // which return null.
            return new List<ContactTimeTrackerSummaryViewModel>();
        }

		public static List<ContactTimeTracker> GetContactTimeTrackerRecordsByDate(int fcnId, DateTimeOffset d)
		{
		 	// Filtering by date happens in memory after all the contact's rows are loaded.
		 	var CTTs = Database.Instance.Query<ContactTimeTracker>("Select * From ContactTimeTracker where ctr_fcn_id = ?", fcnId);

			if (CTTs.Count > 0)
			{
				var ctts = CTTs.ToList();

				List<ContactTimeTracker> ctts2 = new List<ContactTimeTracker>();

				foreach(var ctt in ctts)
				{
					// Only calendar dates are compared: d.Date is the date in d's own offset, and
					// ctr_start_time.Date is the stored value's date, with no conversion between
					// them.
					if (d.Date.Equals(ctt.ctr_start_time.Date))
					{
						ctts2.Add(ctt);
					}
				}

				ctts2 = ctts2.OrderByDescending(x => x.ctr_start_time).ToList();

				return ctts2;
			}
			// A contact with no rows at all gets null, while one with rows only on other dates
			// gets an empty list.
			return null;
		}
	}
}
