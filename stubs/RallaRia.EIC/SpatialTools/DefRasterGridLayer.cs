// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a raster grid layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.SpatialTools.Interfaces;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.SpatialTools
{
    /// <summary>
    /// A grid of cells with integer columns; cells never set read 0.
    /// </summary>
    public class DefRasterGridLayer : ISpatialRasterLayer, ISpatialRecordLayer
    {
        public DefRasterGridLayer()
        {
        }

        public DefRasterGridLayer(DefSpatialExtent extent, int columnCount, int rowCount)
        {
            Extent = extent;
            ColumnCount = columnCount;
            RowCount = rowCount;
        }

        public DefSpatialExtent Extent { get; set; }

        public int ColumnCount { get; set; }

        public int RowCount { get; set; }

        /// <summary>Per value column, the cells set, keyed by column * RowCount + row.</summary>
        public List<Dictionary<int, int>> Values { get; set; } = new List<Dictionary<int, int>>();

        [JsonIgnore]
        public int CurrentColumn { get; private set; }

        [JsonIgnore]
        public int CurrentRow { get; private set; }

        public ISpatialValueInt32 AddSpatialValueInt32()
        {
            Values.Add(new Dictionary<int, int>());
            return new SpatialValueInt32 { Layer = this, Index = Values.Count - 1 };
        }

        public void SetCurrentCell(int column, int row)
        {
            if (column < 0 || column >= ColumnCount || row < 0 || row >= RowCount) throw new ArgumentOutOfRangeException(nameof(column));
            CurrentColumn = column;
            CurrentRow = row;
        }

        public int GetValue(int column)
        {
            int value;
            return Values[column].TryGetValue(CurrentColumn * RowCount + CurrentRow, out value) ? value : 0;
        }

        public void SetValue(int column, int value)
        {
            Values[column][CurrentColumn * RowCount + CurrentRow] = value;
        }
    }
}
