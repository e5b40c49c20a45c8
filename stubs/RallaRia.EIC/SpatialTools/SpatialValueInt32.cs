// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: an integer column of a shape or raster layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.SpatialTools.Interfaces;

namespace RallaRia.EIC.SpatialTools
{
    /// <summary>
    /// An integer column: reads and writes the value of the layer's current shape or cell.
    /// </summary>
    public class SpatialValueInt32 : ISpatialValueInt32
    {
        public ISpatialRecordLayer Layer { get; set; }

        public int Index { get; set; }

        [JsonIgnore]
        public int Value
        {
            get { return Layer.GetValue(Index); }
            set { Layer.SetValue(Index, value); }
        }
    }
}
