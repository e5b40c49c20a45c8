using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Tests
{
    public class SpatialTests
    {
        // A 0.01° square near 45° N, listed clockwise (west-north-east-south) and closed.
        private static List<Point> ClockwiseSquare()
        {
            return new List<Point>
            {
                new Point(-93.01, 45.00), new Point(-93.01, 45.01), new Point(-93.00, 45.01),
                new Point(-93.00, 45.00), new Point(-93.01, 45.00)
            };
        }

        [Fact]
        public void HeadingCalculator_MeasuresClockwiseFromNorth()
        {
            var calculator = new HeadingCalculator();

            Assert.Equal(0, calculator.Calculate(new Point(10, 50), new Point(10, 51)), 6);
            Assert.Equal(90, calculator.Calculate(new Point(10, 50), new Point(11, 50)), 6);
            Assert.Equal(270, calculator.Calculate(new Point(10, 50), new Point(9, 50)), 6);
        }

        [Fact]
        public void PointDirectionFinder_TellsClockwiseFromCounterClockwise()
        {
            var finder = new PointDirectionFinder();
            var ring = ClockwiseSquare();

            Assert.Equal(PointDirection.Clockwise, finder.Find(ring));
            Assert.Equal(PointDirection.CounterClockwise, finder.Find(Enumerable.Reverse(ring)));
            Assert.Equal(PointDirection.Unknown, finder.Find(ring.Take(2)));
            Assert.True(new ShapeFileInteriorSpecification().IsInterior(Enumerable.Reverse(ring)));
        }

        [Fact]
        public void RingCalculator_TellsInsideOutsideAndOnTheEdge()
        {
            var calculator = new RingCalculator();
            var ring = new MultiPoint { Points = ClockwiseSquare() };

            Assert.True(calculator.IsPointInsideRing(new Point(-93.005, 45.005), ring));
            Assert.False(calculator.IsPointInsideRing(new Point(-93.02, 45.005), ring));
            // The east edge lies on the zone's central meridian, which projects to a straight line.
            Assert.True(calculator.IsPointOnRing(new Point(-93.00, 45.005), ring));
            Assert.False(calculator.IsPointOnRing(new Point(-93.005, 45.005), ring));
        }

        [Fact]
        public void RingCalculator_CountsARayThroughAVertexOnce()
        {
            var calculator = new RingCalculator();
            UtmMultipoint Ring(params double[] xy) => new UtmMultipoint(Enumerable.Range(0, xy.Length / 2).Select(i => new UtmPoint(xy[2 * i], xy[2 * i + 1], 15)).ToList());

            // The ray east from the centre of a diamond passes through its east corner.
            Assert.True(calculator.IsPointInsideRing(new UtmPoint(5, 10, 15), Ring(0, 10, 10, 20, 20, 10, 10, 0, 0, 10)));
            // A notch reaches down to the ray west of the point; the west edge is not crossed.
            Assert.True(calculator.IsPointInsideRing(new UtmPoint(15, 10, 15), Ring(0, 0, 20, 0, 20, 20, 10, 10, 0, 20, 0, 0)));
        }

        [Fact]
        public void RingCalculator_LetsARayTouchTheRingsFirstVertex()
        {
            // A notch from the top reaches down to the ray east of the point; the ring starts at
            // the notch's tip, so the ray touches the first vertex without crossing the ring.
            var ring = new UtmMultipoint(new List<UtmPoint>
            {
                new UtmPoint(15, 12, 15), new UtmPoint(18, 20, 15), new UtmPoint(20, 20, 15), new UtmPoint(20, 0, 15),
                new UtmPoint(0, 0, 15), new UtmPoint(0, 20, 15), new UtmPoint(12, 20, 15), new UtmPoint(15, 12, 15)
            });

            Assert.True(new RingCalculator().IsPointInsideRing(new UtmPoint(5, 12, 15), ring));
        }

        [Fact]
        public void UtmProjection_UsesTheZoneRulesAndInvertsExactly()
        {
            // On a central meridian the easting is the false easting and the northing the scaled
            // meridian arc (4,984,944.38 m to 45° on WGS 84).
            var onMeridian = new Point(-93, 45).ToUtmPoint();
            Assert.Equal(15, onMeridian.Zone);
            Assert.Equal(500000, onMeridian.Easting, 3);
            Assert.Equal(0.9996 * 4984944.378, onMeridian.Northing, 0);

            Assert.Equal(32, new Point(5, 60).ToUtmPoint().Zone);
            Assert.Equal(31, new Point(5, 50).ToUtmPoint().Zone);
            Assert.Equal(14, new Point(-93, 45).ToUtmPoint(null, 14).Zone);

            var back = new Point(-93.4, -33.2).ToUtmPoint().ToPoint();
            Assert.Equal(-93.4, back.Longitude, 7);
            Assert.Equal(-33.2, back.Latitude, 7);
        }

        [Fact]
        public void LatitudeLongitudeScaleCalculator_GivesMillimetresPerDegree()
        {
            var equator = new LatitudeLongitudeScaleCalculator().Calculate(0);
            var sixty = new LatitudeLongitudeScaleCalculator().Calculate(60);

            Assert.Equal(110574, equator.MillimetersPerDegreeLatitude / 1000, 0);
            Assert.Equal(111319, equator.MillimetersPerDegreeLongitude / 1000, 0);
            Assert.Equal(55800, sixty.MillimetersPerDegreeLongitude / 1000, 0);
        }

        [Fact]
        public void RasterPointCache_SharesANorthCornerWithTheCellNorthOfIt()
        {
            // Rows increase northward: cell (0, 0)'s NW corner is cell (0, 1)'s SW corner, and its
            // SW corner is no corner of cell (0, 1).
            var cache = new RasterPointCache(1, 2, 0);
            cache.AddValue(0, 0, 0, PointLocation.NW, true);
            cache.AddValue(0, 0, 0, PointLocation.SW, false);

            Assert.True(cache.GetValue(0, 1, 0, PointLocation.SW));
            Assert.Null(cache.GetValue(0, 1, 0, PointLocation.NW));
        }

        [Fact]
        public void PolygonConverter_GivesRatesInsideTheRingAndNoneOutside()
        {
            // The ring covers the western half of the box; its Id is the rate.
            var ring = new MultiPoint
            {
                Id = 25,
                Points = new List<Point>
                {
                    new Point(-93.01, 45.00), new Point(-93.01, 45.01), new Point(-93.005, 45.01),
                    new Point(-93.005, 45.00), new Point(-93.01, 45.00)
                }
            };
            var polygon = new Polygon { Exteriors = { ring } };
            var degrees = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            var mbr = new MBR
            {
                North = new VariableNumber(RepresentationInstanceList.vrLatitude, degrees, 45.01),
                South = new VariableNumber(RepresentationInstanceList.vrLatitude, degrees, 45.00),
                East = new VariableNumber(RepresentationInstanceList.vrLongitude, degrees, -93.00),
                West = new VariableNumber(RepresentationInstanceList.vrLongitude, degrees, -93.01)
            };

            var grid = new PolygonConverter().ConvertPolygonToRasterGrid(polygon, mbr, new List<double> { 25 });

            Assert.Equal(grid.NumberOfColumns, grid.Grid.Count);
            Assert.True(grid.NumberOfColumns > 2 && grid.NumberOfRows > 2);
            var westCell = grid.Grid.First().Cells[grid.NumberOfRows / 2];
            var eastCell = grid.Grid.Last().Cells[grid.NumberOfRows / 2];
            Assert.Equal(25, westCell.Values.Single().SourceValue);
            Assert.Null(eastCell.Values);
        }
    }
}
