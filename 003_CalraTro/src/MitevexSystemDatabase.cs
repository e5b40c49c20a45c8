/*
 * Wraps one SQLite connection to a device-wide store. Every public method goes through
 * GetConnection, which opens the file named by _filename on first use and reuses it after that.
 * SetDbFilePath and Dispose close and drop that connection, so the next call reopens against
 * whatever path is set by then. Most members pass straight through to the library. GetNextId and
 * GetNextNegativeId work out fresh keys from a column's max or min, and CreateSystemTables builds
 * the fixed system tables on one connection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Mitevex.Core;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    /// <summary>
    /// The device's system store (settings, app state, tiles, patch level), shared by every
    /// account; the file is chosen with SetDbFilePath and opened on first use.
    /// </summary>
    public class MitevexSystemDatabase : ISystemDatabase, IDisposable
    {
        /// <summary>
        /// Null until the first call through GetConnection, and null again after Dispose; members
        /// reach the file only through this field.
        /// </summary>
        private SQLiteConnection _connection;
        private string _filename = "";

        public MitevexSystemDatabase(string filename)
        {
            // Only stores the path; the file is not touched until the first call needs a
            // connection.
            _filename = filename;
        }

        /// <summary>
        /// Opens lazily, so a bad path shows up on the first query rather than in the constructor.
        /// </summary>
        private SQLiteConnection GetConnection()
        {
            if (_connection == null)
            {
                _connection = new SQLiteConnection(_filename, false);
            }
            return _connection;
        }

        #region ISystemDatabase

        /// <summary>
        /// Closes the open file, if any; the next call opens the new one.
        /// </summary>
        public void SetDbFilePath(string dbFilePath)
        {
            // Needed before the path changes: GetConnection opens only when the field is null, so
            // without this it would keep returning the connection to the old file.
            Dispose();
            _filename = dbFilePath;
        }

        /// <summary>
        /// BeginTransaction and Commit act on the same cached connection. A transaction begun here
        /// reaches Commit only if SetDbFilePath or Dispose is not called in between.
        /// </summary>
        public void BeginTransaction()
        {
            GetConnection().BeginTransaction();
        }

        public void Commit()
        {
            GetConnection().Commit();
        }

        public int CreateTable<T>()
        {
            // The cast turns the library's create result into the int that the interface returns.
            return (int)GetConnection().CreateTable<T>();
        }

        public int CreateTable(Type type)
        {
            return (int)GetConnection().CreateTable(type);
        }

        public List<T> Query<T>(string query, params object[] args) where T : new()
        {
            return GetConnection().Query<T>(query, args);
        }

        public List<T> Table<T>()
        {
            // T has no new() constraint here, so rows are read through the table mapping's
            // non-generic Query and then cast, rather than through Query<T>.
            var mapping = GetConnection().GetMapping(typeof(T));
            // The table name is quoted so that names that are SQL keywords or contain spaces still
            // parse.
            return GetConnection().Query(mapping, "select * from \"" + mapping.TableName + "\"").Cast<T>().ToList();
        }

        public int Execute(string query, params object[] args)
        {
            return GetConnection().Execute(query, args);
        }

        public int Insert(ISystemModel obj)
        {
            return GetConnection().Insert(obj);
        }

        public int InsertAll(IEnumerable objs)
        {
            return GetConnection().InsertAll(objs);
        }

        public int Update(ISystemModel obj)
        {
            return GetConnection().Update(obj);
        }

        public int Delete(ISystemModel obj)
        {
            return GetConnection().Delete(obj);
        }

        public int Delete<T>(object pk)
        {
            return GetConnection().Delete<T>(pk);
        }

        public int GetNextId(string table, string column)
        {
            // Example: if the column's max is 41 this returns 42; an empty table gives
            // ifnull(null, 0) = 0, so the first id is 1.
            return GetConnection().ExecuteScalar<int>("Select ifnull(max(" + column + "), 0) from " + table) + 1;
        }

        public int GetNextNegativeId(string table, string column)
        {
            int minId = GetConnection().ExecuteScalar<int>("Select ifnull(min(" + column + "), 0) from " + table);
            // Gives a key below every existing one, or -1 when no negative key exists yet.
            // Examples: min 5 gives -1, min -3 gives -4, an empty table gives 0 and so -1.
            return (minId > 0) ? -1 : minId - 1;
        }

        /// <summary>
        /// Creates the system tables in their current form; a new file is then stamped with the
        /// last patch level by the system patcher, so no patch runs on it.
        /// </summary>
        public void CreateSystemTables()
        {
            // All nine tables are created on the one connection fetched here, so they go into the
            // same file.
            var connection = GetConnection();
            connection.CreateTable<SysDBVersion>();
            connection.CreateTable<SysDBPatch>();
            connection.CreateTable<SysAppState>();
            connection.CreateTable<SysAppSettings>();
            connection.CreateTable<SysAppTile>();
            connection.CreateTable<SysEnvironmentUrl>();
            connection.CreateTable<SysTermsOfUse>();
            connection.CreateTable<Country>();
            connection.CreateTable<ErrorLog>();
        }

        #endregion

        public void Dispose()
        {
            // The null check makes a second Dispose, or one before any use, do nothing. Setting
            // the field to null lets GetConnection open a fresh connection later.
            if (_connection != null)
            {
                _connection.Close();
                _connection.Dispose();
                _connection = null;
            }
        }
    }
}
