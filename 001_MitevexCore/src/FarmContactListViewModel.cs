/*
 * Carries one contact's name, three phone numbers and picture, plus a start time, an optional end
 * time and two integer values, for display in a list.
 */
using System;

namespace Mitevex.Core
{
    public class FarmContactListViewModel
    {
        public int fcn_id { get; set; }


        public string fcn_fname { get; set; }

        public string fcn_lname { get; set; }


        public string fcn_home_phone { get; set; }


        public string fcn_cell_phone { get; set; }


        public string fcn_work_phone { get; set; }


        public string fcn_picture { get; set; }

        public DateTime ctr_start_time { get; set; }


        public DateTime? ctr_end_time { get; set; }

        public int ctr_tts_id { get; set; }

        public int sum { get; set; }
    }
}
