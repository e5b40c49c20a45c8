using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// The attribute table of a shape layer, written as the .dbf file.
    /// </summary>
    public interface ITable
    {
        DbfColumnCollection Columns { get; }
        List<DbfRow> Rows { get; }
        DbfRow AddRow();
    }
}
