/*
 * Database contract that takes plain objects instead of IDataModel. Besides query and write calls
 * it offers InsertAll for many rows, generic and Type-based CreateTable, and BeginTransaction
 * paired with Commit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Mitevex.Core.DataModel
{
	public interface ISyncDatabase : IDisposable
	{
		T Find<T>(Expression<Func<T, bool>> predicate) where T : new();
		List<T> Query<T> (string query, params object[] args) where T : new();
		List<T> Table<T> () where T : new();

		int Insert (object obj);
		int InsertAll (IEnumerable objs);
		int Update (object obj);
		int Delete (object obj);
		int Delete<T> (object pk);


		int Execute (string query, params object[] args);
		int CreateTable<T> ();
		int CreateTable (Type type);

		void BeginTransaction ();
		void Commit ();
	}
}
