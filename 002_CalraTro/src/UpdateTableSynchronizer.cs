/*
 * Before a sync, finds the rows of this table with a negative fil_id and deletes their
 * SysDataEvent entries. It returns how many such rows there were. Clear removes only rows with a
 * positive fil_id.
 */
using System.Collections.Generic;
using System.Linq;

using Mitevex.Core.DataModel;

using CalraTro.Models;

namespace CalraTro
{
    public class UpdateTableSynchronizer<T> : TableSynchronizer<T> where T : IDataModel, new()
    {
        public UpdateTableSynchronizer(Table<T> table, IServiceClient<T> client, IDatabase db) : base(table, client, db) {}

        #region PreSynchronize
        public override int PreSynchronize(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints)
        {
            var deletedItems = database.Query<T>("select sys_row_id from " + GetTypeName + " where fil_id < 0");
            foreach (var item in deletedItems)
            {
                database.Execute("delete from SysDataEvent where evt_sys_row_id = ?", item.sys_row_id);
            }
            return deletedItems.Count;
        }
        #endregion

        #region Clear
        public override void Clear(ISyncDatabase database)
        {
            // Rows whose fil_id is zero or negative stay in the table after Clear.
            database.Execute("delete from " + GetTypeName + " where fil_id > 0");
        }
        #endregion
    }
}
