/*
 * Carries lightweight weed rows filled by read-only queries over the Weed, FieldReport and
 * FieldReportWeed tables. GetAll lists a company's weeds. GetHistory gives each weed's latest
 * rating on a field in the two years before a report. GetFrequent and GetRecent rank a farm's
 * weeds by report count or by recency. Insert, Update and Delete do nothing and Get returns null,
 * so these objects are never written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class WeedLight : IDataModel
	{
        public int wed_id { get; set; }
        public int wed_cmp_id { get; set; }
        public string wed_name { get; set; }
        public string wed_description { get; set; }
        public string wed_latin_name { get; set; }
        public DateTime? frp_date { get; set; }
        public string wed_rating { get; set; }
        public string wed_comment { get; set; }

        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }

        public WeedLight()
        {
        }

        public static List<WeedLight> GetAll(int cmpId)
        {
            // The self-join pairs the company's row for each weed with the row of the same wed_id
            // under company -1 and takes the latin name from the latter. A weed missing from
            // either set is left out.
            return Database.Instance.Query<WeedLight>("select a.wed_id, a.wed_cmp_id, a.wed_name, a.wed_description, b.wed_latin_name from Weed a join Weed b on a.wed_id = b.wed_id where a.wed_cmp_id = ? and b.wed_cmp_id = -1", cmpId);
        }

        public static List<WeedLight> GetHistory(int fieldId, DateTime fieldReportDate)
        {
            // For a report date D, the window is after D minus two years and before D, with both
            // ends exclusive, so reports dated D itself are not included.
            DateTime startTime = fieldReportDate.AddYears(-2);
            // The subquery keeps, for each weed name, only rows from that weed's latest report on
            // the field. It has no date window, so a weed whose latest report falls outside the
            // window drops out entirely.
            return Database.Instance.Query<WeedLight>("select fr.frp_date, frw.wed_id, frw.wed_name, frw.wed_rating, frw.wed_comment\r\n" +
                    "\t\t\t\tfrom FieldReportWeed frw\r\n" +
                    "\t\t\t\tjoin FieldReport fr on frw.frp_id = fr.frp_id\r\n" +
                    "\t\t\t\twhere fr.frp_fld_id = ?\r\n" +
                    "\t\t\t\tand fr.frp_date > ?\r\n" +
                    "\t\t\t\tand fr.frp_date < ?\r\n" +
                    "\t\t\t\tand fr.frp_date = (\r\n" +
                    "\t\t\t\t\tselect max(fr2.frp_date)\r\n" +
                    "\t\t\t\t\t\tfrom FieldReportWeed frw2\r\n" +
                    "\t\t\t\t\t\tjoin FieldReport fr2 on frw2.frp_id = fr2.frp_id\r\n" +
                    "\t\t\t\t\t\twhere fr2.frp_fld_id = ?\r\n" +
                    "\t\t\t\t\t\tand frw2.wed_name = frw.wed_name\r\n" +
                    "\t\t\t\t)\r\n" +
                    "\t\t\t\torder by frp_date desc", new object[] { fieldId, startTime, fieldReportDate, fieldId });
        }

        public static List<WeedLight> GetFrequent(int MinFrequency, int farmId, int cmpId)
        {
            // Weeds are matched to report entries by name, not id. Only weeds with more than
            // MinFrequency entries on the farm's fields come back, so a MinFrequency of 2 needs at
            // least 3, and the most frequent come first.
            return Database.Instance.Query<WeedLight>("Select w.wed_id, wed_cmp_id, COUNT(w.wed_id) as total, w.wed_name, " +
                " wed_description, wed_latin_name, null as wed_deleted from Weed w " + 
                " join FieldReportWeed frw on w.wed_name = frw.wed_name " + 
                " join fieldReport fr on frw.frp_id = fr.frp_id " +
                " where fr.frp_fld_id in (select fld_id from FieldDetail where fld_frm_id = ?) " +
                " and wed_cmp_id = ? " +
                " group by w.wed_id, w.wed_name, wed_description, wed_latin_name " +
                " having total > ? order by total desc", new object[] { farmId, cmpId, MinFrequency });
        }

        public static List<WeedLight> GetRecent(int WithinDays, int farmId, int cmpId)
        {
            // WithinDays counts back from the current local time, so a value of 30 keeps weeds
            // named on the farm's reports dated within the last 30 days.
            DateTime startTime = System.DateTime.Now.AddDays(-Convert.ToDouble(WithinDays));
            return Database.Instance.Query<WeedLight>("Select distinct w.wed_id, w.wed_description, " +
                " w.wed_latin_name, w.wed_name, MAX(frp_date) from Weed w " +
                " join FieldReportWeed frw on w.wed_name = frw.wed_name " +
                " join FieldReport fr on frw.frp_id = fr.frp_id " +
                " where fr.frp_fld_id in (select fld_id from FieldDetail where fld_frm_id = ? ) " +
                " and fr.frp_date > ? and wed_cmp_id = ? " +
                " group by w.wed_id, w.wed_description, w.wed_latin_name, w.wed_name " +
                " order by frp_date desc", new object[] { farmId, startTime, cmpId });
        }

        public IDataModel Get (int id)
		{
            return null;
		}

		public void Insert ()
		{
		}

		public void Update ()
		{
		}

		public void Delete ()
		{
		}
	}
}
