/*
 * System database contract whose file is named by SetDbFilePath. It offers transactions, table
 * creation, raw SQL, ISystemModel writes, bulk insert, next-id helpers and CreateSystemTables.
 * Unlike IDatabase and ISyncDatabase it is not IDisposable.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Mitevex.Core.DataModel
{
	public interface ISystemDatabase
	{
		void SetDbFilePath (string dbFilePath);
		void BeginTransaction ();
		void Commit ();

		int CreateTable<T> ();
		int CreateTable (Type type);
		List<T> Query<T> (string query, params object[] args) where T : new();
		List<T> Table<T> ();
		int Execute (string query, params object[] args);

		int Insert (ISystemModel obj);
		int InsertAll (IEnumerable objs);
		int Update (ISystemModel obj);
		int Delete (ISystemModel obj);
		int Delete<T> (object pk);

		int GetNextId (string table, string column);
		int GetNextNegativeId (string table, string column);
		void CreateSystemTables ();
	}
}
