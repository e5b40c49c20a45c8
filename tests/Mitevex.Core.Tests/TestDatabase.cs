/*
 * Tests use this class as both the farm database and the system database, backed by one in-memory
 * SQLite connection per instance. Constructing it starts the headless Forms platform, creates the
 * requested tables and then installs the object as both global Database instances, so a test must
 * build it before any code reads those instances. Most members pass straight through to the
 * connection. File events, path setting and connection open and close do nothing, while the sync
 * database and the system-side table read throw. Every new instance replaces the global instances,
 * so the assembly attribute runs the tests one at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using Mitevex.Core.DataModel;
using SQLite;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mitevex.Core.Tests
{
    /// <summary>
    /// The farm and system databases over one in-memory SQLite connection, with the tables a
    /// test names; installed as Database.Instance and Database.SystemInstance, with the headless
    /// platform started.
    /// </summary>
    public class TestDatabase : IDatabase, ISystemDatabase
    {
        /// <summary>
        /// Each instance opens its own ":memory:" database, so tables and rows exist only for this
        /// object's lifetime and are never shared between tests.
        /// </summary>
        readonly SQLiteConnection connection = new SQLiteConnection(":memory:", false);

        /// <summary>
        /// Tables are created before the object is installed as Database.Instance, so code that
        /// reaches the instance finds them already in place; a type not passed here has no table.
        /// </summary>
        public TestDatabase(params Type[] tables)
        {
            Xamarin.Forms.Platform.Headless.Forms.Init();
            foreach (var table in tables)
                connection.CreateTable(table);
            Database.SetInstance(this);
            Database.SetSystemInstance(this);
        }

        public ISyncDatabase GetSyncDatabase() { throw new NotSupportedException(); }
        public int CreateTable(Type type) { return (int)connection.CreateTable(type); }
        public int CreateTable<T>() { return (int)connection.CreateTable(typeof(T)); }
        public List<T> Query<T>(string query, params object[] args) where T : new() { return connection.Query<T>(query, args); }
        public List<T> Table<T>() where T : new() { return connection.Table<T>().ToList(); }
        /// <summary>
        /// Calls made through ISystemDatabase reach this throwing version, not the public
        /// Table&lt;T&gt; above.
        /// </summary>
        List<T> ISystemDatabase.Table<T>() { throw new NotSupportedException(); }
        public int Execute(string query, params object[] args) { return connection.Execute(query, args); }
        public T ExecuteScalar<T>(string query, params object[] args) { return connection.ExecuteScalar<T>(query, args); }
        public int Insert(IDataModel obj) { return connection.Insert(obj); }
        public int Update(IDataModel obj) { return connection.Update(obj); }
        public int Delete(IDataModel obj) { return connection.Delete(obj); }
        public int Insert(ISystemModel obj) { return connection.Insert(obj); }
        public int Update(ISystemModel obj) { return connection.Update(obj); }
        public int Delete(ISystemModel obj) { return connection.Delete(obj); }
        public int InsertAll(IEnumerable objs) { return connection.InsertAll(objs); }
        public int Delete<T>(object pk) { return connection.Delete<T>(pk); }
        public T Find<T>(Expression<Func<T, bool>> predicate) where T : new() { return connection.Find(predicate); }
        /// <summary>
        /// Returns one more than the largest value, or 1 on an empty table: with ids 3 and 7 the
        /// query gives 7 + 1 = 8. The table and column names are pasted into the SQL text.
        /// </summary>
        public int GetNextId(string table, string column) { return connection.ExecuteScalar<int>($"select ifnull(max({column}), 0) + 1 from {table}"); }
        /// <summary>
        /// Returns one below the smallest value, capped so the result is at most -1: an empty table
        /// gives min(0, 0) - 1 = -1, a smallest value of 5 also gives -1, and a smallest value of
        /// -3 gives -4.
        /// </summary>
        public int GetNextNegativeId(string table, string column) { return connection.ExecuteScalar<int>($"select min(ifnull(min({column}), 0), 0) - 1 from {table}"); }
        public void TriggerFileEvent(string table, string type, string file, Guid sysRowId) { }
        public void SetDbFilePath(string dbFilePath) { }
        public void BeginTransaction() { connection.BeginTransaction(); }
        public void Commit() { connection.Commit(); }
        public void CreateSystemTables() { }
        public void OpenConnection() { }
        public void CloseConnection() { }
        /// <summary>
        /// Disposing closes the in-memory database, so all its tables and rows are lost.
        /// </summary>
        public void Dispose() { connection.Dispose(); }
    }
}
