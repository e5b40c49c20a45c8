/*
 * Turns a latitude/longitude polygon into a raster grid of square cells sized in meters. The
 * public overloads choose a legend (variety records, or prescription rates as nullable doubles)
 * and a minimum cell size, then a generic path projects the bounding rectangle into one UTM zone,
 * derives a cell size and counts columns and rows. The polygon is projected to UTM once, with each
 * interior ring attached to every exterior ring that contains it. Cells are then built column by
 * column from their south-west corners, and all cells share two point caches so that neighbouring
 * cells reuse corner test results.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class PolygonConverter : IPolygonConverter
    {
        /// <summary>
        /// Minimum cell side in meters for variety grids; rate grids use the larger value below.
        /// </summary>
        private const int MinVarietyGridSize = 3;
        private const int MinRxGridSize = 8;
        private readonly IRasterGridCellCreator _rasterGridCellCreator;
        /// <summary>
        /// Cell-count cap of 3,145,728 cells; CalculateCellSize divides the rectangle's area by it
        /// to get an area per cell.
        /// </summary>
        private const long MaxGridSize = 1024L * 3 * 1024;
        private readonly IRingCalculator _ringCalculator = new RingCalculator();

        public PolygonConverter() : this(new RasterGridCellCreator())
        {
        }

        public PolygonConverter(IRasterGridCellCreator rasterGridCellCreator)
        {
            _rasterGridCellCreator = rasterGridCellCreator;
        }

        public RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<VarietyInfo> varieties)
        {
            return ConvertPolygonToRasterGridWithLegend(polygon, mbr, varieties, MinVarietyGridSize);
        }

        public RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<double> rxRates)
        {
            // Rates become double? so that default(T) is null, which the cell creator reads as "no
            // rate" for cells matched to no ring or to a ring without an Id.
            return ConvertPolygonToRasterGridWithLegend(polygon, mbr, rxRates.Cast<double?>().ToList(), MinRxGridSize);
        }

        private RasterGrid ConvertPolygonToRasterGridWithLegend<T>(Polygon polygon, MBR mbr, List<T> legend, int minCellSizeInMeters)
        {
            // The SW, SE and NE corners of the bounding rectangle.
            var southWest = new Point(mbr.West.TargetValue, mbr.South.TargetValue);
            var southEast = new Point(mbr.East.TargetValue, mbr.South.TargetValue);
            var northEast = new Point(mbr.East.TargetValue, mbr.North.TargetValue);

            var lowUtmPoint = southWest.ToUtmPoint();
            // The south-west corner picks the zone, and the other corners are forced into it so
            // that all eastings and northings can be compared.
            var utmZone = lowUtmPoint.Zone;
            var highUtmPoint = southEast.ToUtmPoint(null, utmZone);
            var topUtmPoint = northEast.ToUtmPoint(null, utmZone);

            var mbrWidthInMeters = highUtmPoint.Easting - lowUtmPoint.Easting;
            // Height is measured along the east edge, from the south-east corner to the north-east
            // corner.
            var mbrHeightInMeters = topUtmPoint.Northing - highUtmPoint.Northing;

            var cellSize = CalculateCellSize(mbrWidthInMeters, mbrHeightInMeters, minCellSizeInMeters);
            // Ceiling makes the cells cover the whole rectangle. For example, 1000 m by 600 m with
            // a 3 m minimum gives sqrt(600000 / 3145728) ≈ 0.44, which is raised to 3, so there
            // are ceil(333.3) = 334 columns and 200 rows.
            var numberOfColumns = Math.Ceiling(mbrWidthInMeters / cellSize);
            var numberOfRows = Math.Ceiling(mbrHeightInMeters / cellSize);

            return new RasterGrid
            {
                NumberOfColumns = (int) numberOfColumns,
                NumberOfRows = (int) numberOfRows,
                Grid = CreateRasterGridColumns((int) numberOfColumns, (int) numberOfRows, cellSize, southWest, northEast, polygon, legend, utmZone)
            };
        }

        private List<RasterGridColumn> CreateRasterGridColumns<T>(int numberOfColumns, int numberOfRows, double cellSize, Point lowPoint, Point highPoint, Polygon polygon, List<T> legend, int utmZone)
        {
            // The caches are indexed by grid vertex and ring, so each is sized by column, row and
            // ring counts; RasterPointCache adds one to each dimension for the outer vertex row
            // and column.
            var exteriorRasterCache = new RasterPointCache(numberOfColumns, numberOfRows, polygon.Exteriors.Count);
            var interiorRasterCache = new RasterPointCache(numberOfColumns, numberOfRows, polygon.Interiors.Count);

            var cells = new List<RasterGridColumn>();
            var utmPolygon = ProjectPolygonToUtm(polygon, utmZone);
            // Cell origins step evenly in degrees across the rectangle, while each cell's extent
            // comes from cellSize in meters.
            var cellWidthInDegrees = Math.Abs(highPoint.Longitude - lowPoint.Longitude) / numberOfColumns;
            var cellHeightInDegrees = Math.Abs(highPoint.Latitude - lowPoint.Latitude) / numberOfRows;

            for (var cellIndexX = 0; cellIndexX < numberOfColumns; cellIndexX++)
            {
                cells.Add(new RasterGridColumn
                {
                    Cells = CreateRasterGridCells(cellIndexX, cellWidthInDegrees, cellHeightInDegrees, cellSize, numberOfRows, lowPoint, utmPolygon, legend, exteriorRasterCache, interiorRasterCache, utmZone)
                });
            }

            return cells;
        }

        private List<RasterGridCell> CreateRasterGridCells<T>(int cellIndexX, double cellWidthInDegrees, double cellHeightInDegrees, double cellSize, int numberOfRows, Point lowPoint, UtmPolygon polygon, List<T> legend, RasterPointCache exteriorRasterCache, RasterPointCache interiorRasterCache, int utmZone)
        {
            var cells = new List<RasterGridCell>();

            for (var cellIndexY = 0; cellIndexY < numberOfRows; cellIndexY++)
            {
                var longitude = lowPoint.Longitude + cellIndexX * cellWidthInDegrees;
                // Rows grow northward from the south edge: row 0 starts at the rectangle's south
                // latitude, and row k starts k cell heights north of it.
                var latitude = lowPoint.Latitude + cellIndexY * cellHeightInDegrees;
                var lowUtmPoint = new Point(longitude, latitude).ToUtmPoint(null, utmZone);

                var cell = _rasterGridCellCreator.Create(polygon, lowUtmPoint, cellSize, legend, cellIndexX, cellIndexY, exteriorRasterCache, interiorRasterCache);
                cells.Add(cell);
            }

            return cells;
        }

        /// <summary>
        /// Given the width and height of the mbr provided, calculates the size of a grid square
        /// that will be capable of covering all of the mbr surface.
        /// </summary>
        /// <param name="extentWidthInMeters">The width of the Minimum Bounding Rectangle to be converted to a grid.</param>
        /// <param name="extentHeightInMeters">The height of the Minimum Bounding Rectangle to be converted to a grid.</param>
        /// <returns>The size each grid cell should have to stay under the maximum number of allocated cells.</returns>
        private static double CalculateCellSize(double extentWidthInMeters, double extentHeightInMeters, int minCellSize)
        {
            // Area per cell (m^2) under the cap; its square root is the cell side length.
            var calculatedCellSize = Math.Sqrt((extentWidthInMeters * extentHeightInMeters) / MaxGridSize);

            // Ensure the minimum cell size is met first.
            if (calculatedCellSize < minCellSize)
            {
                // The minimum is returned unrounded. Otherwise a 10 km by 10 km rectangle gives
                // sqrt(1e8 / 3145728) ≈ 5.64, and ceil(11.28) / 2 = 6.0.
                return minCellSize;
            }

            // We want to round the number up to the nearest half-value.
            // 1.0 --> 1.0, 1.1 --> 1.5, 1.49 --> 1.5, 1.51 --> 2.0, 1.99 --> 2.0
            return Math.Ceiling(calculatedCellSize * 2) / 2;
        }

        /// <summary>
        /// Converts a lat/long polygon to a polygon with coordinates in UTMs (meters).
        /// </summary>
        private UtmPolygon ProjectPolygonToUtm(Polygon polygon, int utmZone)
        {
            var utmInteriorRings = new List<UtmInterior>();
            var interiors = polygon.Interiors;
            // A for loop keeps i, which is stored as Index so that interior cache slots match
            // positions in polygon.Interiors.
            for (var i = 0; i < interiors.Count; i++)
            {
                var ring = interiors[i].Points
                    .Select(p => p.ToUtmPoint(null, utmZone))
                    .ToList();

                var utmRing = new UtmMultipoint(ring)
                {
                    Id = interiors[i].Id
                };

                utmInteriorRings.Add(new UtmInterior {Index = i, Ring = utmRing});
            }

            var exteriorRings = new UtmPolygon();
            foreach (var exterior in polygon.Exteriors)
            {
                var exteriorRing = exterior.Points
                    .Select(p => p.ToUtmPoint(null, utmZone))
                    .ToList();

                var utmExterior = new UtmMultipoint(exteriorRing)
                {
                    Id = exterior.Id
                };

                var utmExteriorRing = new UtmExterior {Ring = utmExterior};

                foreach (var utmInterior in utmInteriorRings)
                {
                    // Each interior is tested against every exterior, so one interior can be
                    // attached to several exteriors that all contain it.
                    if (_ringCalculator.DoesExteriorContainInterior(utmExterior, utmInterior.Ring))
                    {
                        utmExteriorRing.Interiors.Add(utmInterior);
                    }
                }

                // Exteriors keep their input order, which is the order in which the cell creator
                // tries them and the index it uses for the exterior cache.
                exteriorRings.Exteriors.Add(utmExteriorRing);
            }

            return exteriorRings;
        }
    }
}
