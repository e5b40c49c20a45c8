/*
 * Sorts stored field paths or report paths into polylines and polygons by their geometry type,
 * wrapping each record in its editable feature class. Records whose JSON gives no data, or whose
 * geometry is neither type, are left out.
 */
using System.Collections.Generic;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    public class MitevexFieldPaths
    {
        #region Constructors

        /// <summary>
        /// Leaves both lists empty and non-null, so callers can test Any() without loading
        /// anything.
        /// </summary>
        public MitevexFieldPaths()
        {
            Polylines = new List<IMitevexFieldPathFeature>();
            Polygons = new List<IMitevexFieldPathFeature>();
        }

        public MitevexFieldPaths(List<FieldReportPath> paths)
        {
            Polylines = new List<IMitevexFieldPathFeature>();
            Polygons = new List<IMitevexFieldPathFeature>();

            foreach (FieldReportPath path in paths)
            {
                var temp = new MitevexFieldReportPathFeature(path);
                if (temp.Data != null)
                {
                    // Geometry "Polygon" goes to Polygons and "LineString" goes to Polylines;
                    // anything else, such as "Point", is dropped.
                    if (temp.Data.IsPolygon())
                    {
                        Polygons.Add(temp);
                    }
                    else if (temp.Data.IsPolyline())
                    {
                        Polylines.Add(temp);
                    }
                }
            }
        }

        public MitevexFieldPaths(List<FieldPath> paths)
        {
            Polylines = new List<IMitevexFieldPathFeature>();
            Polygons = new List<IMitevexFieldPathFeature>();

            foreach (FieldPath path in paths)
            {
                var temp = new MitevexFieldPathFeature(path);
                if (temp.Data != null)
                {
                    if (temp.Data.IsPolygon())
                    {
                        Polygons.Add(temp);
                    }
                    else if (temp.Data.IsPolyline())
                    {
                        Polylines.Add(temp);
                    }
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setters are private, but the lists stay mutable, so callers can still add or remove
        /// features.
        /// </summary>
        public IList<IMitevexFieldPathFeature> Polylines { get; private set; }
        public IList<IMitevexFieldPathFeature> Polygons { get; private set; }

        #endregion
    }
}
