/*
 * Holds a SQLite-mapped record like SysDataEvent but for a file: table, type, status, row Guid and
 * file name, with an auto-incremented id.
 */
using SQLite;
using System;

namespace CalraTro.Models
{
    public class SysFileEvent
    {
        [PrimaryKey, AutoIncrement]
        public int sfe_id { get; set; }
        public string sfe_table { get; set; }
        public string sfe_type { get; set; }
        public string sfe_status { get; set; }
        public Guid sfe_sys_row_id { get; set; }
        public string sfe_file { get; set; }
    }
}
