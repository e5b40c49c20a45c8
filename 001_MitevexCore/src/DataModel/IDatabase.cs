/*
 * Main database contract. It creates tables, runs raw SQL with argument arrays, inserts, updates
 * and deletes IDataModel rows or deletes by primary key, and finds by predicate. It also hands out
 * next positive or negative ids and an ISyncDatabase, fires file events, and opens or closes its
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Mitevex.Core.DataModel
{
	public interface IDatabase : IDisposable
	{
		ISyncDatabase GetSyncDatabase ();
		int CreateTable (Type type);
		List<T> Query<T> (string query, params object[] args) where T : new();
		List<T> Table<T> () where T : new();
		int Execute (string query, params object[] args);
		T ExecuteScalar<T>(string query, params object[] args);
		int Insert (IDataModel obj);
		int Update (IDataModel obj);
		int Delete (IDataModel obj);
		int Delete<T> (object pk);
		T Find<T>(Expression<Func<T, bool>> predicate) where T : new();
		int GetNextId (string table, string column);
		int GetNextNegativeId (string table, string column);
		void TriggerFileEvent (string table, string type, string file, Guid sysRowId);
		void OpenConnection ();
		void CloseConnection ();
	}
}
