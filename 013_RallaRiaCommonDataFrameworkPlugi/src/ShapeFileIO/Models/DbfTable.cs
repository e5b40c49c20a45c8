using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// Columns are declared first; each added row then takes values by column name.
    /// </summary>
    public class DbfTable : ITable
    {
        public DbfTable()
        {
            Columns = new DbfColumnCollection();
            Rows = new List<DbfRow>();
        }

        public DbfColumnCollection Columns { get; private set; }
        public List<DbfRow> Rows { get; private set; }

        public DbfRow AddRow()
        {
            var row = new DbfRow();
            Rows.Add(row);
            return row;
        }
    }
}
