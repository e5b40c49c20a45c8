using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// The values of one record by column name; a column without a value is written empty.
    /// </summary>
    public class DbfRow
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string columnName]
        {
            get
            {
                object value;
                return _values.TryGetValue(columnName, out value) ? value : null;
            }
            set { _values[columnName] = value; }
        }
    }
}
