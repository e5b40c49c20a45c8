/*
 * Checks grid sampling and field-boundary geometry on small hand-built inputs. Job makes a grid
 * job with one generated point per cell, rows stepping south and columns east by 0.001 degree.
 * Cells renders points as "row,col", so a path or neighbour set compares as one string. Ring turns
 * flat longitude/latitude pairs into boundary points. The boundary test reuses one field and one
 * result list across four edits, so each step sees the changes of the steps before it.
 */
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.SoilSampling;
using Mitevex.Core.ViewModel;

namespace Mitevex.Core.Tests
{
    public class GeometryJobTests
    {
        /// <summary>
        /// A rows x cols grid with one visible point in each cell, centred near 50N 100W.
        /// </summary>
        static SoilSamplingJobViewModel Job(int rows, int cols)
        {
            var job = new SoilSamplingJobViewModel();
            // Numeric IDs starting at "1" make path titles count up from 1.
            job.JobGridInfo.SampleIdFormat = "Numeric";
            job.JobGridInfo.SamplingStartPoint = "1";
            var cells = new GridObject[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    cells[r, c] = new GridObject();
                    cells[r, c].GridPoints.Add(new GridPoint(50 - r * 0.001, -100 + c * 0.001) { CurrentIndex = new Index(r, c), CurrentState = GridPoint.State.Generated });
                }
            job.GridContainerInstance.TotalGridObjects = cells;
            return job;
        }

        static string Cells(IEnumerable<GridPoint> points)
        {
            return string.Join(" ", points.Select(p => p.CurrentIndex.RowNumber + "," + p.CurrentIndex.ColNumber));
        }

        [Fact]
        public void GridTraversalRunsBackAndForthAndNumbersThePath()
        {
            var job = Job(2, 2);
            var grid = job.GridContainerInstance;
            // Corners are marked before the path is requested; the last assert checks the far
            // corner (1,1) still carries that mark afterwards.
            GridManipulationUtils.SetCornerPointsAsHighlightedInGridContainer(grid);

            var path = GridManipulationUtils.GetTraversalPathPoints(job, grid.TotalGridObjects[0, 1].GridPoints[0], grid.TotalGridObjects[0, 0].GridPoints[0]);

            // From (0,1) toward (0,0), the path runs west along row 0, drops to row 1 and runs
            // back east.
            Assert.Equal("0,1 0,0 1,0 1,1", Cells(path));
            Assert.Equal(new[] { "1", "2", "3", "4" }, path.Select(p => p.Title));
            Assert.Equal(GridPoint.State.Highlighted, grid.TotalGridObjects[1, 1].GridPoints[0].CurrentState);
        }

        [Fact]
        public void GridCornersSkipInvisibleLinesAndNextPointsFollowTheEdges()
        {
            var job = Job(3, 3);
            var grid = job.GridContainerInstance;
            foreach (var c in Enumerable.Range(0, 3))
                grid.TotalGridObjects[0, c].GridPoints[0].CurrentState = GridPoint.State.Invisible;
            grid.TotalGridObjects[2, 2].GridPoints[0].CurrentState = GridPoint.State.Deleted;

            GridManipulationUtils.SetCornerPointsAsHighlightedInGridContainer(grid);

            // All of row 0 is invisible, so the first visible row is 1. Deleting only (2,2) leaves
            // row 2 and column 2 visible through their other points.
            Assert.Equal(new[] { 1, 2, 0, 2 }, new[] { grid.FirstVisibleRow, grid.LastVisibleRow, grid.FirstVisibleColumn, grid.LastVisibleColumn });
            var next = GridManipulationUtils.GetPossibleNextPoints(grid, grid.TotalGridObjects[1, 0].GridPoints[0]);
            // The start point comes first, then its east and south neighbours; nothing from the
            // invisible row above is returned.
            Assert.Equal("1,0 1,1 2,0", Cells(next));
        }

        [Fact]
        public void SampleIdsAndGridSizesFollowTheirRules()
        {
            // IDs advance like spreadsheet column letters: Z carries into the next letter, and ZZ
            // grows to three letters.
            Assert.Equal("BA", GridManipulationUtils.GetNextSamplingId("AZ"));
            Assert.Equal("AAA", GridManipulationUtils.GetNextSamplingId("ZZ"));
            Assert.True(GridManipulationUtils.IsGridSizeTooSmall(100, 0.4, GridUnit.Acres));
            Assert.False(GridManipulationUtils.IsGridSizeTooSmall(100, 1, GridUnit.Acres));
            Assert.False(GridManipulationUtils.IsGridSizeTooSmall(100, 209, GridUnit.Feet));

            var job = Job(1, 1);
            job.GridContainerInstance.SampledPoints.Add(new GridPoint { Title = "8" });
            // "8" is already taken by a sampled point, so the title after "7" skips to "9".
            Assert.Equal("9", GridManipulationUtils.GetNextTitle("7", job));
        }

        static List<BoundaryPoint> Ring(params double[] lonLat)
        {
            var ring = new List<BoundaryPoint>();
            for (int i = 0; i < lonLat.Length; i += 2)
                ring.Add(new BoundaryPoint(lonLat[i + 1], lonLat[i]) { offsetLat = lonLat[i + 1], offsetLon = lonLat[i] });
            return ring;
        }

        [Fact]
        public void BoundaryEditingCutsHolesAndTrimsOverlaps()
        {
            var field = new BoundaryPolygon { OuterPolygonPoints = Ring(0, 0, 10, 0, 10, 10, 0, 10, 0, 0) };
            bool valid;

            // A triangle wholly inside the 10 × 10 square becomes one hole in the single field.
            var result = FieldBoundaryUtils.PolygonEditing(Ring(2, 2, 4, 2, 4, 4, 2, 2), new List<BoundaryPolygon> { field }, out valid);
            Assert.True(valid);
            Assert.Single(Assert.Single(result).InnerPolygonList);

            // This triangle overlaps the first hole, and the two merge into one hole spanning
            // longitude 2 to 5 rather than adding a second.
            FieldBoundaryUtils.PolygonEditing(Ring(3, 3, 5, 3, 5, 5, 3, 3), result, out valid);
            var merged = Assert.Single(field.InnerPolygonList);
            Assert.Equal(new[] { 2.0, 5.0 }, new[] { merged.Min(p => p.lon), merged.Max(p => p.lon) });

            // The rectangle covers everything east of longitude 5, so the field's outer ring is
            // trimmed back to that line.
            FieldBoundaryUtils.PolygonEditing(Ring(5, -1, 11, -1, 11, 11, 5, 11, 5, -1), result, out valid);
            Assert.True(valid);
            Assert.Equal(5, field.OuterPolygonPoints.Max(p => p.lon));

            // A ring that goes out and back along one segment encloses no area and is reported
            // invalid.
            FieldBoundaryUtils.PolygonEditing(Ring(1, 1, 2, 2, 1, 1), result, out valid);
            Assert.False(valid);
        }

        [Fact]
        public void BoundaryOffsetMovesAnEdgePointSideways()
        {
            BoundaryPoint Point(double lat, double lon, int offset) => new BoundaryPoint(lat, lon) { iX = (int)GeoUtils.lonToX(lon), iY = (int)GeoUtils.latToY(lat), iOffset = offset };
            var start = Point(50, -100, 10);
            var next = Point(50, -99.99, 10);

            // With no previous point the call returns false, yet the asserts below read the offset
            // it stored on start.
            Assert.False(FieldBoundaryUtils.CalculateOffset(null, start, next, false));

            // Walking east, a right offset of 10 m moves the point south: grid Y grows southward, 50
            // units a whole Mercator metre, 16 of them at 50N.
            Assert.Equal(start.iX, start.iOffsetX);
            Assert.Equal(800, start.iOffsetY - start.iY);
        }
    }
}
