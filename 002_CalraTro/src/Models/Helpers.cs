/*
 * Holds a SQLite-mapped record of a sync point (type, table, time, row version, optional farm)
 * keyed by an auto-incremented id, plus TableInfo, which holds just a table name.
 */
using SQLite;
using System;

namespace CalraTro.Models
{
    public class SysSyncPoint
    {
        [PrimaryKey, AutoIncrement]
        public int syn_id { get; set; }
        public string syn_type { get; set; }
        public string syn_table { get; set; }
        public DateTime syn_date { get; set; }
        public byte[] syn_row_version { get; set; }
        public int? syn_frm_id { get; set; }
    }
    public class TableInfo
    {
        public string name { get; set; }
    }
}
