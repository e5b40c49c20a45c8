/*
 * Holds a SQLite-mapped record of an event on one table row: table, type, status and row Guid,
 * keyed by an auto-incremented id.
 */
using System;
using SQLite;

namespace CalraTro.Models
{
    public class SysDataEvent
    {
        [PrimaryKey, AutoIncrement]
        public int evt_id { get; set; }
        public string evt_table { get; set; }
        public string evt_type { get; set; }
        public string evt_status { get; set; }
        public Guid evt_sys_row_id { get; set; }
    }
}
