/*
 * Tables is a process-wide registry that maps each model type to its Table<T> descriptor and flags
 * it as a lookup or data table. A type must be registered before any retrieval. Table<T> pairs a
 * collection name with delegates that read a record's key, secondary key and row guid and that
 * build a match expression for a record. It also carries a list of linked-update functions.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    public static class Tables
    {
        /// <summary>
        /// Item1 is true for data tables and false for lookup tables. Item2 holds the
        /// Table&lt;T&gt; typed as object.
        /// </summary>
        private static readonly Dictionary<Type, Tuple<bool, object>> _types = new Dictionary<Type, Tuple<bool, object>>();

        public static void AddLookupTable<T>(Table<T> table) where T : IDataModel
        {
            // Dictionary.Add throws ArgumentException if a type is registered twice, even once as
            // lookup and once as data.
            _types.Add(typeof(T), new Tuple<bool, object>(false, table));
        }

        public static void AddDataTable<T>(Table<T> table) where T : IDataModel
        {
            _types.Add(typeof(T), new Tuple<bool, object>(true, table));
        }

        public static Table<T> LookupTable<T>() where T : IDataModel
        {
            // Throws KeyNotFoundException for an unregistered type. The flag is not checked, so
            // LookupTable, DataTable and Table all return the same entry.
            return _types[typeof(T)].Item2 as Table<T>;
        }

        public static Table<T> DataTable<T>() where T : IDataModel
        {
            return _types[typeof(T)].Item2 as Table<T>;
        }

        public static Table<T> Table<T>() where T : IDataModel
        {
            return _types[typeof(T)].Item2 as Table<T>;
        }

        public static IEnumerable<Type> GetLookupTypes()
        {
            // Returns a lazy query over the live dictionary, so types registered later appear when
            // it is enumerated.
            return _types.Where(x => x.Value.Item1 == false).Select(x => x.Key);
        }

        public static IEnumerable<Type> GetDataTypes()
        {
            return _types.Where(x => x.Value.Item1 == true).Select(x => x.Key);
        }

        public static IEnumerable<Type> GetTypes()
        {
            return _types.Keys;
        }
    }

    public class Table<T> where T : IDataModel
    {
        public string Collection { get; set; }
        public List<Func<T, T, string>> LinkedUpdates { get; set; }
        public Func<T, long> Id;
        public Func<T, long> Secondary;
        public Func<T, System.Linq.Expressions.Expression<Func<T, bool>>> Match;
        public Func<T, object> Delete;
        public Func<T, System.Guid> SysRowId;

        public Table(string collection, Func<T, long> key, Func<T, System.Linq.Expressions.Expression<Func<T, bool>>> match)
        {
            this.Collection = collection;
            this.LinkedUpdates = new List<Func<T, T, string>>();
            this.Id = key;
            this.Match = match;
            // SysRowId defaults to reading the model's sys_row_id.
            this.SysRowId = (x) => x.sys_row_id;
        }

        public Table(string collection, Func<T, long> key, Func<T, long> secondary, Func<T, System.Linq.Expressions.Expression<Func<T, bool>>> match)
        {
            this.Collection = collection;
            this.LinkedUpdates = new List<Func<T, T, string>>();
            this.Id = key;
            this.Secondary = secondary;
            this.Match = match;
            this.SysRowId = (x) => x.sys_row_id;
        }

        /// <summary>
        /// This overload leaves SysRowId and Secondary null, so callers must not invoke them on
        /// tables built this way.
        /// </summary>
        public Table(string collection, Func<T, long> key, Func<T, System.Linq.Expressions.Expression<Func<T, bool>>> match, Func<T, object> delete)
        {
            this.Collection = collection;
            this.LinkedUpdates = new List<Func<T, T, string>>();
            this.Id = key;
            this.Match = match;
            this.Delete = delete;
        }

        /// <summary>
        /// Uses the plain overload, so Secondary and Delete stay null.
        /// </summary>
        public static Table<T> Build(string collection, Func<T, long> key, Func<T, System.Linq.Expressions.Expression<Func<T, bool>>> match)
        {
            return new Table<T>(collection, key, match);
        }
    }
}
