/*
 * Names a deleted row by table name and row Guid.
 */
using System;

namespace CalraTro.Models
{
    public class ServerSyncDelete
    {
        public string table_name { get; set; }
        public Guid sys_row_id { get; set; }
    }
}
