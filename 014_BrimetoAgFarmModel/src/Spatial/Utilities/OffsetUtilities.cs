/*
 * Shifts sample positions forward or back along the direction of travel, walking a task's sessions
 * and their data sets. Each data set gets its own tangent plane anchored at its first located
 * sample. Each sample is then moved by inlineOffset along the heading from the previous located
 * sample, and a negative offset moves it backward.
 */
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Spatial.Utilities
{
    public static class OffsetUtilities
    {
        public static void ApplyInlineOffset(Task task, double inlineOffset)
        {
            foreach(var session in task.Sessions)
            {
                ApplyInlineOffset(session, inlineOffset);
            }
        }

        public static void ApplyInlineOffset(Session session, double inlineOffset)
        {
            foreach(var dataSet in session.DataSets)
            {
                ApplyInlineOffset(dataSet, inlineOffset);
            }
        }

        public static void ApplyInlineOffset(DataSet dataset, double inlineOffset)
        {
            LocalTangentPlane ltp = null;
            using(var builder = dataset.Samples.Open())
            {
                bool applied = false;
                SampleBuilder previous = null;
                Point previousGeom = null;

                foreach(SampleBuilder sample in builder)
                {
                    // The cast throws InvalidCastException for any geometry type other than Point.
                    var geom = (Point)sample.Geometry;
                    // Samples without geometry are skipped and never become the previous sample,
                    // so headings bridge across them.
                    if(geom == null)
                    {
                        continue;
                    }

                    if(ltp == null)
                    {
                        ltp = new LocalTangentPlane(geom);
                    }

                    if(previous != null)
                    {
                        // Each sample moves along the heading from the previous sample, using its
                        // original position, which is kept before it is moved.
                        var heading = SpatialUtilities.GetHeading(previousGeom, geom);

                        // The first located sample has no heading of its own, so it takes the
                        // heading toward the second. A data set with only one located sample is
                        // left unmoved.
                        if(!applied)
                        {
                            previous.Geometry = ltp.MoveAlong(previousGeom, inlineOffset, heading);
                            applied = true;
                        }

                        sample.Geometry = ltp.MoveAlong(geom, inlineOffset, heading);
                    }
                    previous = sample;
                    previousGeom = geom;
                }
            }
        }
    }
}
