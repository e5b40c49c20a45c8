/*
 * Implements IDatabase over one SQLite connection to a single file, opened on first use. Insert,
 * Update and Delete each run in a transaction that also adds a SysDataEvent row with type 'I', 'U'
 * or 'D', the table name, the sys_row_id and status 'N'. The change and its event row therefore
 * commit or roll back together. The other members pass straight through to the connection.
 * CloseConnection ends the connection, and the next call opens a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core.DataModel;
using System.Linq.Expressions;

namespace CalraTro
{
    class MitevexDatabase : IDatabase
    {
        /// <summary>
        /// Null until the first GetConnection call and again after CloseConnection.
        /// </summary>
        private SQLiteConnection _connection;
        private string _filename = "";

        public MitevexDatabase(string filename)
        {
            _filename = filename;
        }

        

        private SQLiteConnection GetConnection()
        {
            if (_connection == null)
            {
                // The false argument is sqlite-net's storeDateTimeAsTicks flag.
                _connection = new SQLiteConnection(_filename, false);
            }
            return _connection;
        }

        /// <summary>
        /// Builds the command directly so that T needs no new() constraint, unlike Query.
        /// </summary>
        public List<T> PrivateConstructorQuery<T>(string query, params object[] args) where T : IDataModel
        {
            SQLiteCommand cmd = GetConnection().CreateCommand(query, args);
            return cmd.ExecuteQuery<T>();
        }

        #region IDatabase

        public void CloseConnection()
        {
            if (_connection != null)
            {
                // An open transaction is committed, not rolled back, before the connection closes.
                if (_connection.IsInTransaction)
                {
                    _connection.Commit();
                }
                _connection.Close();
                _connection.Dispose();
                _connection = null;
            }
        }

        public int CreateTable(Type type)
        {
            return (int)GetConnection().CreateTable(type);
        }

        public int Delete<T>(object pk)
        {
            return GetConnection().Delete<T>(pk);
        }

        public int Delete(IDataModel obj)
        {
            SQLiteConnection cnn = GetConnection();
            // On any exception the delete and its event row are rolled back together and the
            // exception is rethrown.
            cnn.BeginTransaction();
            int retVal;
            try
            {
                retVal = _connection.Delete(obj);
                cnn.Execute(string.Format("insert into SysDataEvent(evt_table, evt_type, evt_sys_row_id, evt_status) values ('{0}', 'D', '{1}', 'N');", obj.GetType().Name, obj.sys_row_id));
                cnn.Commit();
            }
            catch
            {
                cnn.Rollback();
                throw;
            }
            return retVal;
        }

        public int Execute(string query, params object[] args)
        {
            return GetConnection().Execute(query, args);
        }

        public T ExecuteScalar<T>(string query, params object[] args)
        {
            return GetConnection().ExecuteScalar<T>(query, args);
        }

        public T Find<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            return GetConnection().Find(predicate);
        }

        public int GetNextId(string table, string column)
        {
            // Returns the column's maximum plus one, so an empty table gives 1 and a maximum of 7
            // gives 8.
            return GetConnection().ExecuteScalar<int>("Select ifnull(max(" + column + "), 0) from " + table) + 1;
        }

        public int GetNextNegativeId(string table, string column)
        {
            int minId = GetConnection().ExecuteScalar<int>("Select ifnull(min(" + column + "), 0) from " + table);
            // An empty table has a minimum of 0 and gives -1, a minimum of 5 also gives -1, and a
            // minimum of -3 gives -4.
            return (minId > 0) ? -1 : minId - 1;
        }

        public ISyncDatabase GetSyncDatabase()
        {
            // The sync database shares this same connection rather than opening its own.
            return new CalraTroDatabase(GetConnection());
        }

        public int Insert(IDataModel obj)
        {
            // A row without an id gets a new Guid first, so the event row records the id that was
            // actually stored.
            if (obj.sys_row_id == Guid.Empty)
            {
                obj.sys_row_id = Guid.NewGuid();
            }
            SQLiteConnection cnn = GetConnection();
            cnn.BeginTransaction();
            int retVal;
            try
            {
                retVal = cnn.Insert(obj);
                cnn.Execute(string.Format("insert into SysDataEvent(evt_table, evt_type, evt_sys_row_id, evt_status) values ('{0}', 'I', '{1}', 'N');", obj.GetType().Name, obj.sys_row_id));
                cnn.Commit();
            }
            catch
            {
                cnn.Rollback();
                throw;
            }
            return retVal;
        }

        public void OpenConnection()
        {
            // Opens the connection now instead of waiting for the first query.
            GetConnection();
        }

        public List<T> Query<T>(string query, params object[] args) where T : new()
        {
            return GetConnection().Query<T>(query, args);
        }

        public List<T> Table<T>() where T : new()
        {
            return GetConnection().Table<T>().ToList();
        }

        public void TriggerFileEvent(string table, string type, string file, Guid sysRowId)
        {
            // Unlike the data events, this insert runs outside any explicit transaction, and each
            // file event starts with status 'N'.
            GetConnection().Execute("insert into SysFileEvent(sfe_table, sfe_type, sfe_file, sfe_status, sfe_sys_row_id) values (?,?,?,'N',?);", table, type, file, sysRowId.ToString());
        }

        public int Update(IDataModel obj)
        {
            SQLiteConnection cnn = GetConnection();
            cnn.BeginTransaction();
            int retVal;
            try
            {
                retVal = _connection.Update(obj);
                cnn.Execute(string.Format("insert into SysDataEvent(evt_table, evt_type, evt_sys_row_id, evt_status) values ('{0}', 'U', '{1}', 'N');", obj.GetType().Name, obj.sys_row_id));
                cnn.Commit();
            }
            catch
            {
                cnn.Rollback();
                throw;
            }
            return retVal;
        }

        public void Dispose()
        {
            // Closing commits any pending transaction, as CloseConnection does.
            CloseConnection();
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
