/*
 * Adapts a SQLite connection to the ISyncDatabase interface by forwarding each call to the
 * connection it is given. The caller creates and owns that connection: Dispose only drops the
 * reference and never closes it. Transactions can nest, because BeginTransaction joins a
 * transaction that is already open, while Commit always commits.
 */
using System;
using System.Linq;
using Mitevex.Core.DataModel;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace CalraTro
{
    internal class CalraTroDatabase : ISyncDatabase, IDisposable
    {
        /// <summary>
        /// Set to null by Dispose, after which every forwarding method throws a
        /// NullReferenceException.
        /// </summary>
        private SQLite.SQLiteConnection _db;

        public CalraTroDatabase(SQLite.SQLiteConnection db)
        {
            _db = db;
        }

        public void BeginTransaction()
        {
            // Skipping the begin when a transaction is open lets an outer caller's transaction
            // cover inner calls instead of failing on a second begin.
            if (!_db.IsInTransaction)
            {
                _db.BeginTransaction();
            }
        }

        public void Commit()
        {
            _db.Commit();
        }

        public int CreateTable(Type type)
        {
            // The library returns its own result type, and the cast turns it into the int the
            // interface expects.
            return (int)_db.CreateTable(type);
        }

        public int CreateTable<T>()
        {
            return (int)_db.CreateTable<T>();
        }

        public int Delete<T>(object pk)
        {
            return _db.Delete<T>(pk);
        }

        public int Delete(object obj)
        {
            return _db.Delete(obj);
        }

        public int Execute(string query, params object[] args)
        {
            return _db.Execute(query, args);
        }

        public T Find<T>(Expression<Func<T, bool>> predicate) where T : new()
        {
            return _db.Find<T>(predicate);
        }

        public int Insert(object obj)
        {
            return _db.Insert(obj);
        }

        public int InsertAll(System.Collections.IEnumerable objs)
        {
            return _db.InsertAll(objs);
        }

        public List<T> Query<T>(string query, params object[] args) where T : new()
        {
            return _db.Query<T>(query, args);
        }

        public List<T> Table<T>() where T : new()
        {
            // Reads every row of the table into memory at once.
            return _db.Table<T>().ToList();
        }

        public int Update(object obj)
        {
            return _db.Update(obj);
        }

        public void Dispose()
        {
            // Only the reference is cleared, so the connection stays open for its owner.
            if (_db != null)
            {
                _db = null;
            }

            GC.SuppressFinalize(this);
        }
    }
}
