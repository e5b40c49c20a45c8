/*
 * Maps the FarmContact table and lists a farm's enabled contacts, either as plain rows or as view
 * models combined with their ContactTimeTracker entries. The list methods return null instead of
 * an empty list when nothing matches, so callers must check for null. Writes go through
 * Database.Instance and find the row by the fcn_id primary key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite;
using Mitevex.Core.Util;


namespace Mitevex.Core.DataModel
{
	public class FarmContact : IDataModel
    {

        [PrimaryKey]
        public Int32 fcn_id { get; set; }
        public Int32? fcn_frm_id { get; set; }
        public String fcn_fname { get; set; }
        public String fcn_lname { get; set; }
        public String fcn_home_phone { get; set; }
        public String fcn_cell_phone { get; set; }
        public String fcn_work_phone { get; set; }
        public String fcn_fax { get; set; }
        public String fcn_email { get; set; }
        public String fcn_relationship { get; set; }
        public DateTime? fcn_password_reset_date { get; set; }
        public String fcn_edit_access { get; set; }
        public Int32? fcn_financial_access { get; set; }
        public Boolean fcn_disabled { get; set; }
        public Int32? fcn_cag_id { get; set; }
        public String fcn_preferred_communication { get; set; }
        public String fcn_sources_of_influence { get; set; }
        public Int32? fcn_login_id { get; set; }
        public String fcn_picture { get; set; }

        public Guid sys_row_id { set; get; }
        public byte[] sys_row_version { get; set; }
        
        public IDataModel Get(int id)
        {
            List<FarmContact> list = Database.Instance.Query<FarmContact>("Select * from FarmContact where fcn_id = ?", id);
            if (list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        public static List<FarmContact> GetByFarmId(int farmId)
        {
            // Contacts with fcn_disabled set are left out; ordering by first name happens in
            // memory.
            List<FarmContact> list = Database.Instance.Query<FarmContact>("Select * from FarmContact where fcn_frm_id = ? and fcn_disabled = 0", farmId);
            if (list.Count > 0)
            {
                return list.OrderBy(x => x.fcn_fname).ToList();
            }

            return null;
        }

        public static FarmContact GetByLoginId(int loginId, int farmId)
        {
            // Login and farm must both match; if several rows match, the first one SQLite returns
            // wins.
            List<FarmContact> list = Database.Instance.Query<FarmContact>("Select * from FarmContact where fcn_login_id = ? and fcn_frm_id = ?", loginId, farmId);
            if (list.Count > 0)
            {
                return list.ToList()[0];
            }

            return null;
        }

		public static List<FarmContactListViewModel> GetFarmContactListViewModel(int farmId)
		{

            // For each enabled contact, b joins every tracker row that started on the same
            // calendar day as the contact's latest entry. sum adds their durations in seconds,
            // using the local current time for an entry with no end. For example, 08:00 to 09:00
            // plus an entry from 13:00 still open at 13:30 gives 3600 + 1800 = 5400. c is the
            // latest entry itself, supplying ctr_tts_id and ctr_end_time. A contact with no
            // entries still appears, with those columns null.
            List<FarmContactListViewModel> list = Database.Instance.Query<FarmContactListViewModel>(@"
					Select a.fcn_id, a.fcn_fname,  a.fcn_lname,  a.fcn_home_phone, a.fcn_cell_phone, a.fcn_work_phone,fcn_picture, c.ctr_tts_id,c.ctr_end_time,
					sum( strftime('%s',ifnull(b.ctr_end_time,datetime('now','localtime'))) - strftime('%s',b.ctr_start_time)) as sum  From FarmContact a
					left join ContactTimeTracker  b on a.fcn_id = b.ctr_fcn_id 
					and strftime('%Y-%m-%d', b.ctr_start_time)= strftime('%Y-%m-%d',(select ctr_start_time from ContactTimeTracker where ctr_fcn_id = a.fcn_id order by ctr_start_time desc limit 1)) 
					left join ContactTimeTracker  c on c.ctr_id = (select ctr_id from ContactTimeTracker where ctr_fcn_id = a.fcn_id order by ctr_start_time desc limit 1)
					where a.fcn_frm_id = ? and a.fcn_disabled = 0
					group by a.fcn_id, a.fcn_lname,a.fcn_fname, c.ctr_tts_id
				", farmId);

			if (list.Count > 0)
			{
				// The items are the same objects as in list; ToList copies only the list.
				var list2 = list.ToList();
				foreach (FarmContactListViewModel item in list2.ToList())
				{
				    // A latest entry that ended on a day other than today resets the row: sum
				    // becomes 0 and ctr_tts_id 3. An entry still open (null end time) keeps its
				    // running total whatever day it started.
				    if (item.ctr_end_time != null)
				    {
				        if (item.ctr_end_time.Value.Date != DateTime.Today)
				        {
                            item.sum = 0;
                            item.ctr_tts_id = 3;
				        }
				    }
				}
				return list2;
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
    }
}
