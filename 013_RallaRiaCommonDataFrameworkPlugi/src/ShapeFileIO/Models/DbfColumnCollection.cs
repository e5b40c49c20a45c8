using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// The columns of a DBF table in field order.
    /// </summary>
    public class DbfColumnCollection : List<DbfColumn>
    {
        /// <summary>
        /// Type is a DBF field type: 'C' for text, 'N' for a number without decimals.
        /// </summary>
        public void Add(string name, char type, int width)
        {
            Add(new DbfColumn { Name = name, Type = type, Width = width });
        }
    }
}
