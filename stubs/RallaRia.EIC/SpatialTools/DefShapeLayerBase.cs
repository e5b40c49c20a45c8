// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the base of shape layers.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.SpatialTools.Interfaces;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.SpatialTools
{
    /// <summary>
    /// A layer of shapes with integer columns; the current shape is the last one created or the one
    /// the cursor is on.
    /// </summary>
    public abstract class DefShapeLayerBase : ISpatialRecordLayer
    {
        public List<DefShape> Shapes { get; set; } = new List<DefShape>();

        public int ColumnCount { get; set; }

        [JsonIgnore]
        public DefShape CurrentShape { get; protected set; }

        private int _cursor = -1;

        public ISpatialValueInt32 AddSpatialValueInt32()
        {
            return new SpatialValueInt32 { Layer = this, Index = ColumnCount++ };
        }

        /// <summary>
        /// An integer column kept per shape, like AddSpatialValueInt32.
        /// </summary>
        public ISpatialValueInt32 AddSpatialICValueInt32()
        {
            return AddSpatialValueInt32();
        }

        public DefShape NewShape()
        {
            CurrentShape = new DefShape();
            Shapes.Add(CurrentShape);
            return CurrentShape;
        }

        public void ResetShapeCursor()
        {
            _cursor = -1;
            CurrentShape = null;
        }

        public bool MoveToNextShape()
        {
            if (_cursor + 1 >= Shapes.Count) return false;
            CurrentShape = Shapes[++_cursor];
            return true;
        }

        public int GetValue(int column)
        {
            int value;
            return CurrentShape != null && CurrentShape.Values.TryGetValue(column, out value) ? value : 0;
        }

        public void SetValue(int column, int value)
        {
            if (CurrentShape == null) throw new InvalidOperationException("No current shape.");
            CurrentShape.Values[column] = value;
        }
    }
}
