/*
 * Two layouts, polygons (0, the default) or grid (1), each with a display label.
 */
using System.ComponentModel;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    internal enum RxFormat {
        [Description ( "Polygons" )]
        RxFormatPolygons = 0,
        [Description ( "Grid" )]
        RxFormatGrid = 1
    }
}
