/*
 * Grid helpers for soil sampling jobs. They format a job's grid size and distances in the
 * account's units and turn grid size into a spacing. They also move and rotate points on the
 * earth's surface and work over the two-dimensional GridObject matrix in a GridContainerViewModel.
 * The matrix is read by rows, or by columns after transposing.
 * SetCornerPointsAsHighlightedInGridContainer fills the container's first and last visible row and
 * column bounds, which GetTraversalPathPoints and GetPossibleNextPoints read, so it must run
 * before them. The title helpers step sample titles forward in the job's SampleIdFormat, skip
 * titles already sampled and check order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mitevex.Core.ViewModel;
using Mitevex.Core.Util;

namespace Mitevex.Core.SoilSampling
{
    /// <summary>
    /// Holds only constants; the unit helpers load account settings afresh on every call, and
    /// several grid helpers change the containers and points passed to them in place.
    /// </summary>
    public static class GridManipulationUtils
    {
        /// <summary>
        /// Anchored pattern for IsEnglishLetter: one or more ASCII letters and nothing else, so an
        /// empty string, a digit, a space or an accented letter fails.
        /// </summary>
        private const String EnglishAlphabetSet = "^[a-zA-Z]+$";
        /// <summary>
        /// A limit on the number of grid cells in a field, not on a size; IsGridSizeTooSmall
        /// compares the field-to-cell area ratio against it.
        /// </summary>
        private const double MaxAllowedGridSize = 200;

        /// <summary>
        /// Returns true when the field would split into more than MaxAllowedGridSize cells. For
        /// Feet the size is a side length, squared to square feet and converted to acres; any other
        /// unit is taken as an area already in acres. Example: a 100-acre field with 0.4-acre cells
        /// gives 250 cells, above 200, so true; with 1-acre cells it gives 100, so false.
        /// </summary>
        public static Boolean IsGridSizeTooSmall(double fieldSizeInAcres, double dGridSize, GridUnit unitType)
        {
            // Starts true so that a zero or negative cell area, which would give no usable ratio,
            // counts as too small without dividing.
            var toReturn = true;
            var currentGridAreaSize = dGridSize;
            if (unitType == GridUnit.Feet)
            {
                currentGridAreaSize = Unit.SquareFeetToAcres(dGridSize * dGridSize);
            }
            if (currentGridAreaSize > 0)
            {
                // Exactly 200 cells is still allowed because the test is strictly greater.
                toReturn = (fieldSizeInAcres / currentGridAreaSize) > MaxAllowedGridSize;
            }
            return toReturn;
        }

        /// <summary>
        /// Builds the grid size label as number and unit separated by a space. In a metric account
        /// the size is converted to meters. Otherwise a feet grid becomes the acreage of one square
        /// cell, and an acre grid keeps its stored text unchanged. Example: a 100 ft grid in a
        /// non-metric account is squared to 10,000 square feet, converted to acres and formatted
        /// with one decimal.
        /// </summary>
        public static String GetGridSizeBasedOnUnits(SoilSamplingJobViewModel soilSamplingJob)
        {
            // Settings are loaded for the current ViewModelBag.AccountId on each call, so a change
            // to the metric setting shows at the next call.
            AccountSettingsViewModel accountSettings = new AccountSettingsViewModel();
            accountSettings.GetAllSettings(ViewModelBag.AccountId);

            string unit = "ac";
            string gridSizeUsedInCalculation = soilSamplingJob.JobGridInfo.GridSize;
            // Parsed with the invariant culture, so the stored size must use a period as its
            // decimal separator; non-numeric text throws FormatException. The "N1" results below
            // use the current culture instead.
            double gridSize = Double.Parse(soilSamplingJob.JobGridInfo.GridSize, CultureInfo.InvariantCulture);

            if (accountSettings.DistanceMetric == true)
            {
                unit = "m";
                // Any grid type other than the Acres name, Feet included, goes through
                // FeetToMeters.
                if (soilSamplingJob.JobGridInfo.GridTypeId.Equals(GridUnit.Acres.ToString()))
                {
                    gridSizeUsedInCalculation = Unit.AcresToMeters(gridSize).ToString("N1");
                }
                else
                {
                    gridSizeUsedInCalculation = Unit.FeetToMeters(gridSize).ToString("N1");
                }
            }
            else if (soilSamplingJob.JobGridInfo.GridTypeId.Equals(GridUnit.Feet.ToString()))
            {
                // The stored feet value is a side length, so it is squared before conversion,
                // matching IsGridSizeTooSmall.
                gridSizeUsedInCalculation = Unit.SquareFeetToAcres(gridSize * gridSize).ToString("N1");
            }
            return String.Format("{0} {1}", gridSizeUsedInCalculation, unit);
        }

        /// <summary>
        /// Formats a distance, rounding up at each step; the 1000 threshold and the division by
        /// 1000 treat the input as meters. Examples: 500 in a metric account gives 500 with the
        /// short unit, and in a non-metric one ceiling(500 × 3.28084) = ceiling(1640.42) = 1641
        /// with the short unit. 1500 gives ceiling(1.5) = 2 with the long unit, and non-metric
        /// turns that 2 into ceiling(1.2427) = 2.
        /// </summary>
        public static String GetDistanceBasedOnUnits(double distance)
        {
            // Rounded up before any branch, so 12.1 shows as 13 when no conversion follows.
            decimal tempDistance = decimal.Ceiling((decimal)distance);

            AccountSettingsViewModel accountSettings = new AccountSettingsViewModel();
            accountSettings.GetAllSettings(ViewModelBag.AccountId);

            string shortDistanceUnit = accountSettings.ShortDistanceUnit;
            // Exactly 1000 stays in the short-unit branch because the test is strictly greater.
            if (distance > 1000)
            {
                // if point is 1km+ away, show distance in KM, otherwise in Meters
                tempDistance = decimal.Ceiling((decimal)(distance / 1000));
                if (accountSettings.DistanceMetric != true)
                {
                    // The mile factor is applied to the kilometer value after it has been rounded
                    // up, as the 1500 example shows.
                    tempDistance = decimal.Ceiling(tempDistance * .621371M);
                }
                shortDistanceUnit = accountSettings.DistanceUnit;
            }
            else if (accountSettings.DistanceMetric != true)
            {
                // Feet are computed from the meter value after it has been rounded up.
                tempDistance = decimal.Ceiling(tempDistance * 3.28084M);
            }
            return tempDistance + " " + shortDistanceUnit;
        }

        /// <summary>
        /// Sets the container's GridSpacing from the job's grid size. The grid type name is parsed
        /// case-insensitively, so "acres" and "Acres" both work, and a name that is not a GridUnit
        /// member throws. A GridUnit other than Acres or Feet leaves the spacing at 0.
        /// </summary>
        public static void UpdateJobGridSpacing(SoilSamplingJobViewModel currentJob)
        {
            double gridSpacing = 0;
            double gridSize = Double.Parse(currentJob.JobGridInfo.GridSize, CultureInfo.InvariantCulture);
            GridUnit gridUnit = (GridUnit)Enum.Parse(typeof(GridUnit), currentJob.JobGridInfo.GridTypeId, true);
            if (gridUnit == GridUnit.Acres)
            {
                gridSpacing = Unit.AcresToMeters(gridSize);
            }
            else if (gridUnit == GridUnit.Feet)
            {
                gridSpacing = Unit.FeetToMeters(gridSize);
            }
            // GetRandomizedPoints reads this spacing to bound its random shift, so it has to be
            // set before points are randomized.
            currentJob.GridContainerInstance.GridSpacing = gridSpacing;
        }

        /// <summary>
        /// Checks a typed title against the job's sample id format. Each character must be a digit,
        /// a letter, or either, depending on the format, and the loop stops at the first character
        /// that fails. An empty title returns false because the loop never runs, and so does a
        /// format value other than these three.
        /// </summary>
        public static bool MatchAttributeIdFormat(SoilSamplingJobViewModel currentJob, String title)
        {
            SoilSamplingJobViewModel.GridInfo gridInfo = currentJob.JobGridInfo;
            SampleFormat sampleIdFormat = (SampleFormat)Enum.Parse(typeof(SampleFormat), gridInfo.SampleIdFormat, true);

            Boolean toReturn = false;
            foreach (char c in title)
            {
                switch (sampleIdFormat)
                {
                    case SampleFormat.Numeric:
                        toReturn = Char.IsDigit(c);
                        break;
                    case SampleFormat.Alphabetical:
                        toReturn = Char.IsLetter(c);
                        break;
                    case SampleFormat.Alphanumeric:
                        toReturn = Char.IsLetterOrDigit(c);
                        break;
                }
                // A failed character ends the check at once, so later characters cannot set the
                // flag back to true.
                if (!toReturn)
                {
                    toReturn = false;
                    break;
                }
            }
            // Alphanumeric titles need more than the character test. They must keep some text
            // after ALL_CHAR_REGEX, and the rest of the title must equal the matching rest of
            // SamplingStartPoint. The other methods here parse the text that ALL_CHAR_REGEX leaves
            // as an integer. On that reading, a start point of "AB10" has the prefix "AB", so
            // "AB25" passes and "C25" fails.
            if (toReturn && (sampleIdFormat == SampleFormat.Alphanumeric))
            {
                String curTitleChars = Constants.ALL_CHAR_REGEX.Replace(title, "");
                // A title with nothing left after the regex has no numeric part to follow the
                // sequence and is rejected.
                if (curTitleChars.Equals(String.Empty))
                {
                    toReturn = false;
                }
                else
                {
                    String lastTitleChars = Constants.ALL_CHAR_REGEX.Replace(gridInfo.SamplingStartPoint, "");
                    // String.Replace removes every occurrence, so the numeric part is taken out
                    // wherever it appears in the start point.
                    String lastTitleInts = gridInfo.SamplingStartPoint.Replace(lastTitleChars, "");

                    if (!title.Replace(curTitleChars, "").Equals(lastTitleInts))
                    {
                        toReturn = false;
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// A new Regex is built from the constant pattern on every call; a null argument throws
        /// ArgumentNullException.
        /// </summary>
        public static Boolean IsEnglishLetter(String s)
        {
            Regex regex = new Regex(EnglishAlphabetSet);
            return regex.IsMatch(s);
        }

        /// <summary>
        /// Copies one row of a two-dimensional matrix into a new array of length GetLength(1),
        /// leaving the matrix unchanged; an out-of-range row throws IndexOutOfRangeException.
        /// Applied to a transposed matrix it returns a column of the original, which is how the
        /// column scans below use it.
        /// </summary>
        public static GridObject[] GetRowFromGridObjectMatrix(GridObject[,] matrix, int row)
        {
            var columns = matrix.GetLength(1);
            var rowVals = new GridObject[columns];
            for (var j = 0; j < columns; j++)
            {
                rowVals[j] = matrix[row, j];
            }
            return rowVals;
        }

        /// <summary>
        /// Same as GetRowFromGridObjectMatrix, for a GridPoint matrix.
        /// </summary>
        public static GridPoint[] GetRowFromGridPointMatrix(GridPoint[,] matrix, int row)
        {
            var columns = matrix.GetLength(1);
            var rowVals = new GridPoint[columns];
            for (var j = 0; j < columns; j++)
            {
                rowVals[j] = matrix[row, j];
            }
            return rowVals;
        }

        /// <summary>
        /// Flattens the matrix in row-major order: all of row 0 from column 0 up, then row 1, and
        /// so on.
        /// </summary>
        public static List<GridObject> ListFromGridObjectMatrix(GridObject[,] matrix)
        {
            var listGridObjects = new List<GridObject>();
            for (var row = 0; row < matrix.GetLength(0); row++)
            {
                var rowValues = GetRowFromGridObjectMatrix(matrix, row).ToList();
                listGridObjects.AddRange(rowValues);
            }
            return listGridObjects;
        }

        /// <summary>
        /// Flattens every GridObject's GridPoints into one list, row by row and column by column,
        /// keeping each object's own point order; a 2 × 2 matrix whose objects hold three points
        /// each gives twelve points.
        /// </summary>
        public static List<GridPoint> GridPointsListFromGridObjectMatrix(GridObject[,] matrix)
        {
            var listGridObjects = new List<GridPoint>();
            for (var row = 0; row < matrix.GetLength(0); row++)
            {
                var rowValues = GetRowFromGridObjectMatrix(matrix, row).ToList();
                foreach (GridObject g in rowValues)
                {
                    listGridObjects.AddRange(g.GridPoints);
                }
            }
            return listGridObjects;
        }

        /// <summary>
        /// Returns a matrix of size [columns, rows] with result[i, j] = matrix[j, i]. Square input
        /// is cloned and swapped in place, and other shapes are copied cell by cell into a new
        /// array. Either way the input matrix is left unchanged, and since Array.Clone is shallow
        /// the result shares whatever the cells refer to.
        /// </summary>
        public static GridPoint[,] TransposeGridPointMatrix(GridPoint[,] matrix)
        {
            var w = matrix.GetLength(0);
            var h = matrix.GetLength(1);
            // Allocated for the non-square case; the square case replaces it with the clone.
            var result = new GridPoint[h, w];

            if (w == h)
            {
                result = (GridPoint[,])matrix.Clone();
                // Visits only cells below the diagonal and swaps each with its mirror, so every
                // pair is swapped exactly once; visiting both halves would swap each pair twice
                // and undo the transpose.
                for (var x = 1; x < w; x++)
                {
                    for (var y = 0; y < x; y++)
                    {
                        var temp = result[x, y];
                        result[x, y] = result[y, x];
                        result[y, x] = temp;
                    }
                }
            }
            else
            {
                // Example: a 2 × 3 input (w = 2, h = 3) yields a 3 × 2 result in which result[2,
                // 1] = matrix[1, 2].
                for (var i = 0; i < h; i++)
                {
                    for (var j = 0; j < w; j++)
                    {
                        result[i, j] = matrix[j, i];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// GridObject version of TransposeGridPointMatrix with the same rules; the corner and
        /// traversal methods use it to read columns as rows.
        /// </summary>
        public static GridObject[,] TransposeGridObjectMatrix(GridObject[,] matrix)
        {
            var w = matrix.GetLength(0);
            var h = matrix.GetLength(1);
            var result = new GridObject[h, w];

            if (w == h)
            {
                result = (GridObject[,])matrix.Clone();
                for (var x = 1; x < w; x++)
                {
                    for (var y = 0; y < x; y++)
                    {
                        var temp = result[x, y];
                        result[x, y] = result[y, x];
                        result[y, x] = temp;
                    }
                }
            }
            else
            {
                for (var i = 0; i < h; i++)
                {
                    for (var j = 0; j < w; j++)
                    {
                        result[i, j] = matrix[j, i];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rotates each center point of the container about its Origin by rotationAngle degrees, in
        /// the sense RotateGridPoint uses, and writes the result back into the GeoPointInfo. A
        /// result that fails IsLatLongValid leaves that point where it was, and the loop goes on to
        /// the others. Only CenterGridPoints change here; the GridPoints in TotalGridObjects are
        /// not touched.
        /// </summary>
        public static void rotateCenterGridPoints(GridContainerViewModel currentGridContainer, int rotationAngle)
        {
            foreach (GeoPointInfo locationPoint in currentGridContainer.CenterGridPoints)
            {
                // A fresh GridPoint is built for each center, because RotateGridPoint overwrites
                // the point it is given.
                GridPoint rotatedPie = GridManipulationUtils.RotateGridPoint(new GridPoint(locationPoint.latitude, locationPoint.longitude), currentGridContainer.Origin, rotationAngle);
                if (GeoUtils.IsLatLongValid(rotatedPie.Latitude, rotatedPie.Longitude))
                {
                    locationPoint.longitude = rotatedPie.Longitude;
                    locationPoint.latitude = rotatedPie.Latitude;
                }
            }
        }

        /// <summary>
        /// Moves every non-deleted pie center point to a random spot near its grid center, then
        /// sets its state by whether it lands inside the field polygon. Each shift starts from the
        /// center's stored GeoPointInfo coordinates, not from the pie point's current ones, so
        /// running this again draws a fresh spot near the center instead of drifting further. The
        /// pie point is found in TotalGridObjects by the center's row, column and point order
        /// number.
        /// </summary>
        public static void GetRandomizedPoints(GridContainerViewModel container)
        {
            var totalPoints = container.TotalGridObjects;
            var gridSpacing = container.GridSpacing;
            var randomPoints = new GridObject[totalPoints.GetLength(0), totalPoints.GetLength(1)];
            randomPoints.Initialize();
            var random = new Random();

            foreach (var objItem in container.CenterGridPoints)
            {
                var rowIndex = objItem.pointIndex.RowNumber;
                var colIndex = objItem.pointIndex.ColNumber;
                var pointNumber = objItem.pointOrderNumber;
                var pieCenterGridPoint = container.TotalGridObjects[rowIndex, colIndex].GridPoints[pointNumber];

                // Deleted points keep both their position and their Deleted state.
                if (pieCenterGridPoint.CurrentState != GridPoint.State.Deleted)
                {
                    // Randomizing latitude and longitude of the points.
                    var a = random.NextDouble();
                    // The distance lies in [0, GridSpacing / 3); with a spacing of 90 meters a
                    // point moves at most 30 meters.
                    var randDistance = (a * gridSpacing) / 3;

                    // Random.Next excludes its upper bound, so the bearing is a whole degree from
                    // 0 to 359, measured clockwise from north as ShiftGridPoint1 expects.
                    var b = random.Next(0, 360); //Note: Here Double value will not give the desired result
                    var randomPoint = GridManipulationUtils.ShiftGridPoint1(new GeoPoint(objItem.latitude, objItem.longitude),
                        (float)randDistance, b);
                    // An invalid shifted position is dropped and the point keeps its old
                    // coordinates, but its state is still set below.
                    if (GeoUtils.IsLatLongValid(randomPoint.Latitude, randomPoint.Longitude))
                    {
                        pieCenterGridPoint.Latitude = randomPoint.Latitude;
                        pieCenterGridPoint.Longitude = randomPoint.Longitude;
                    }
                    // Points that fall outside the polygon are kept, with the Invisible state.
                    if (!container.PolygonGeoRegion.PointInPolygon(pieCenterGridPoint))
                    {
                        pieCenterGridPoint.CurrentState = GridPoint.State.Invisible; // Mark Pie as Invisible
                    }
                    else
                    {
                        pieCenterGridPoint.CurrentState = GridPoint.State.Generated;
                    }
                }
            }
        }

        /// <summary>
        /// This method finds the point on the earth that is at the specified distance and in the specified direction from the specified point.
        /// </summary>
        /// <param name="point">The point to start from.</param>
        /// <param name="distanceInMeters">The distance in meters for the new point.</param>
        /// <param name="angleInDegrees">The angle in degrees for the new point, measured clockwise from north.</param>
        /// <returns>The point on the earth starting from the point, at the distance and in the direction passed in</returns>
        public static GridPoint ShiftGridPoint1(GeoPoint point, float distanceInMeters, double angleInDegrees)
        {
            // d below is the angular distance in radians, found by dividing kilometers by this
            // radius; 6371 meters gives d = 0.001.
            const float EarthRadiusInKm = 6371; // mean radius of the earth, in km;
            var d = distanceInMeters / 1000 / EarthRadiusInKm;
            var angleRads = (float)Unit.ToRadian(angleInDegrees);
            var lat1 = Unit.ToRadian(point.Latitude);
            var lon1 = Unit.ToRadian(point.Longitude);

            // Spherical destination formula: the new latitude comes from the start latitude, the
            // angular distance and the bearing. The longitude offset from Atan2 uses that new
            // latitude, so lat2 must be found first. A bearing of 0 leaves longitude unchanged and
            // adds d radians to latitude.
            var lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d) + Math.Cos(lat1) * Math.Sin(d) * Math.Cos(angleRads));
            var lon2 = lon1 + Math.Atan2(Math.Sin(angleRads) * Math.Sin(d) * Math.Cos(lat1), Math.Cos(d) - Math.Sin(lat1) * Math.Sin(lat2));
            // A new GridPoint is returned and the GeoPoint passed in is not written to.
            return new GridPoint(Unit.ToDegree(lat2), Unit.ToDegree(lon2));
        }

        /// <summary>
        /// This method finds the point on the earth that is at the specified distance and in the specified direction from the specified point.
        /// </summary>
        /// <param name="point">The point to start from.</param>
        /// <param name="distanceInMeters">The distance in meters for the new point.</param>
        /// <param name="angleInDegrees">The angle in degrees for the new point, measured clockwise from north.</param>
        /// <returns>The point on the earth starting from the point, at the distance and in the direction passed in</returns>
        public static GridPoint ShiftGridPoint(GridPoint point, double distanceInMeters, double angleInDegrees)
        {
            const double EarthRadiusInKm = 6371; // mean radius of the earth, in km;
            // Same computation as ShiftGridPoint1, carried out in double throughout.
            var d = (distanceInMeters / 1000) / EarthRadiusInKm;
            var angleRads = Unit.ToRadian(angleInDegrees);
            var lat1 = Unit.ToRadian(point.Latitude);
            var lon1 = Unit.ToRadian(point.Longitude);

            var lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d) + Math.Cos(lat1) * Math.Sin(d) * Math.Cos(angleRads));
            var lon2 = lon1 + Math.Atan2(Math.Sin(angleRads) * Math.Sin(d) * Math.Cos(lat1), Math.Cos(d) - Math.Sin(lat1) * Math.Sin(lat2));
            // Writes the result into the point passed in and returns that same point, so a caller
            // that needs the old coordinates must keep them elsewhere first.
            point.Latitude = Unit.ToDegree(lat2);
            point.Longitude = Unit.ToDegree(lon2);
            return point;
        }

        /// <summary>
        /// This method will rotate GridPoint around Origin by Angle of Deviation.
        /// This is required in SoilSampling during Rotate, to make the Rotation clockwise, angleInDegrees=-(angle of Rotation).
        /// </summary>
        /// <param name="point">Center Grid Point with origin as which has to be rotated</param>
        /// <param name="origin">Origin of Rotation</param>
        /// <param name="angleInDegrees">Angle of Rotation</param>
        /// <returns>Rotated GridPoint</returns>
        public static GridPoint RotateGridPoint(GridPoint point, GeoPoint origin, double angleInDegrees)
        {
            // Latitude and longitude are treated as plane coordinates around the origin. Longitude
            // differences are scaled by the cosine of the origin's latitude so that a degree of
            // each counts alike. Example at the equator with angle 90: a point 1 degree east of
            // the origin gets newLat = origin + 1 and newLong = origin, so it ends 1 degree north;
            // positive angles turn east toward north.
            double angle = Unit.ToRadian(angleInDegrees);
            double origLat = origin.Latitude;
            double origLong = origin.Longitude;

            /* Adding Origin and Subtracting Origin is done because of translation of rotating around Origin
             * Following are the required formulae for the above logic,
             * 
             *  newly rotated x coordinate  =
             *          orgin.x + ((sin(theta) * (y - origin.y)) (|cos(origin.y)|)
             *          + (cos(theta) * (x - origin.x)))
             *  
             *  newly rotated y coordinate  =
             *          origin.y + (cos(theta) * (y - origin.y)) -
             *          (sin(theta) * (x - origin.x) / (|cos(origin.y)|))
             *  
             *  Source: http://stackoverflow.com/questions/2259476/rotating-a-point-about-another-point-2D
             */
            var newLat = origLat + ((Math.Sin(angle) * (point.Longitude - origLong) * Math.Abs(Math.Cos(Unit.ToRadian(origLat))))
                + (Math.Cos(angle) * (point.Latitude - origLat)));
            // Dividing by the same cosine turns the rotated offset back into longitude degrees;
            // near the poles the cosine nears zero and the longitude change grows very large.
            var newLong = origLong + (Math.Cos(angle) * (point.Longitude - origLong)) -
                (Math.Sin(angle) * (point.Latitude - origLat) / Math.Abs(Math.Cos(Unit.ToRadian(origLat))));
            // The input point is overwritten and also returned.
            point.Latitude = newLat;
            point.Longitude = newLong;
            return point;
        }

        /// <summary>
        /// Finds the first and last rows and columns of the grid that hold any visible point and
        /// stores them in the container's four bounds. It marks the visible points at the ends of
        /// those rows and columns as Highlighted. A bound stays -1 if no visible point is found for
        /// it. A row or column with only one visible point still sets its bound but highlights
        /// nothing.
        /// </summary>
        public static void SetCornerPointsAsHighlightedInGridContainer(GridContainerViewModel gridContainer)
        {
            // -1 means not found yet; both scan loops test for it to know which side is still
            // searching, so these resets must come first.
            gridContainer.FirstVisibleRow = -1;
            gridContainer.FirstVisibleColumn = -1;
            gridContainer.LastVisibleRow = -1;
            gridContainer.LastVisibleColumn = -1;

            var matrixGridObject = gridContainer.TotalGridObjects;
            int iRow = 0;
            int iRowRev = matrixGridObject.GetLength(0) - 1;
            List<GridPoint> listOfPoints = null;
            GridObject[] rowOfGridObject = null;
            // Scans from top and bottom at once, one row per side per pass; a side stops once its
            // row is found, and the loop ends when both are found or the top cursor passes the
            // last row. Example, rows 0 to 4 with visible points only in rows 1 and 3: pass one
            // reads rows 0 and 4, and pass two finds rows 1 and 3.
            do
            {
                #region Identify first and last rows visible for current GridContainer

                // Identify the top row containing visible points
                if (gridContainer.FirstVisibleRow == -1)
                {
                    var listTotalGridPoints = new List<GridPoint>();
                    rowOfGridObject = GetRowFromGridObjectMatrix(matrixGridObject, iRow++);
                    for (var iRowInd = 0; iRowInd < rowOfGridObject.Count(); iRowInd++)
                    {
                        listTotalGridPoints.AddRange(rowOfGridObject[iRowInd].GridPoints);
                    }
                    listOfPoints = listTotalGridPoints.Where(p => p.IsPointVisible()).ToList();
                    if (listOfPoints.Count > 0)
                    {
                        // iRow was already advanced by the post-increment, so the found row is
                        // iRow - 1.
                        gridContainer.FirstVisibleRow = iRow - 1;
                        if (listOfPoints.Count >= 2)
                        {
                            // The leftmost and rightmost columns holding a visible point in this
                            // row; every visible point in those two cells is highlighted, marking
                            // the row's two ends.
                            int colMin = listOfPoints.Min(gridPoint => (gridPoint.CurrentIndex.ColNumber));
                            int colMax = listOfPoints.Max(gridPoint => (gridPoint.CurrentIndex.ColNumber));
                            var leftCornerPointOfGridRow =
                                matrixGridObject[gridContainer.FirstVisibleRow, colMin].GridPoints.FindAll(p => p.IsPointVisible());
                            var rightCornerPointOfGridRow =
                                matrixGridObject[gridContainer.FirstVisibleRow, colMax].GridPoints.FindAll(p => p.IsPointVisible());
                            foreach (GridPoint gridPoint in leftCornerPointOfGridRow)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                            foreach (GridPoint gridPoint in rightCornerPointOfGridRow)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                        }
                    }
                }

                // Identify the bottom row containing visible points
                if (gridContainer.LastVisibleRow == -1)
                {
                    var listTotalGridPoints = new List<GridPoint>();
                    rowOfGridObject = GetRowFromGridObjectMatrix(matrixGridObject, iRowRev--);
                    for (var iRowInd = 0; iRowInd < rowOfGridObject.Count(); iRowInd++)
                    {
                        listTotalGridPoints.AddRange(rowOfGridObject[iRowInd].GridPoints);
                    }
                    listOfPoints = listTotalGridPoints.Where(p => p.IsPointVisible()).ToList();
                    if (listOfPoints.Count > 0)
                    {
                        // iRowRev was already decremented, so the found row is iRowRev + 1.
                        gridContainer.LastVisibleRow = iRowRev + 1;
                        if (listOfPoints.Count >= 2)
                        {
                            int colMin = listOfPoints.Min(gridPoint => (gridPoint.CurrentIndex.ColNumber));
                            int colMax = listOfPoints.Max(gridPoint => (gridPoint.CurrentIndex.ColNumber));
                            var leftCornerPointOfGridRow =
                                matrixGridObject[gridContainer.LastVisibleRow, colMin].GridPoints.FindAll(p => p.IsPointVisible());
                            var rightCornerPointOfGridRow =
                                matrixGridObject[gridContainer.LastVisibleRow, colMax].GridPoints.FindAll(p => p.IsPointVisible());
                            foreach (GridPoint gridPoint in leftCornerPointOfGridRow)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                            foreach (GridPoint gridPoint in rightCornerPointOfGridRow)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                        }
                    }
                }

                #endregion
            } while (iRow <= matrixGridObject.GetLength(0) - 1 && (gridContainer.FirstVisibleRow == -1 || gridContainer.LastVisibleRow == -1));

            // Rows of the transposed matrix are columns of the original, so the same two-sided
            // scan finds the outer columns; iRow and iRowRev now count columns.
            var transposedMatrixGridObject = TransposeGridObjectMatrix(matrixGridObject);
            iRow = 0;
            iRowRev = transposedMatrixGridObject.GetLength(0) - 1;
            do
            {
                #region Identify first and last columns visible for current GridContainer

                // Identify the left most column containing visible points
                if (gridContainer.FirstVisibleColumn == -1)
                {
                    var listTotalGridPoints = new List<GridPoint>();
                    rowOfGridObject = GetRowFromGridObjectMatrix(transposedMatrixGridObject, iRow++);
                    for (var iRowInd = 0; iRowInd < rowOfGridObject.Count(); iRowInd++)
                    {
                        listTotalGridPoints.AddRange(rowOfGridObject[iRowInd].GridPoints);
                    }
                    listOfPoints = listTotalGridPoints.Where(p => p.IsPointVisible()).ToList();
                    if (listOfPoints.Count > 0)
                    {
                        // The column number is read from the first point of the column, visible or
                        // not, so every point in a column must carry that column's index.
                        gridContainer.FirstVisibleColumn = listTotalGridPoints[0].CurrentIndex.ColNumber;
                        if (listOfPoints.Count >= 2)
                        {
                            // The top and bottom visible rows within this column; their cells are
                            // looked up in the untransposed matrix, so indices stay in original
                            // row and column order.
                            var rowMin = listOfPoints.Min(gridPoint => (gridPoint.CurrentIndex.RowNumber));
                            var rowMax = listOfPoints.Max(gridPoint => (gridPoint.CurrentIndex.RowNumber));
                            var topCornerPointOfGridColumn =
                                matrixGridObject[rowMin, gridContainer.FirstVisibleColumn].GridPoints.FindAll(p => p.IsPointVisible());
                            var bottomCornerPointOfGridColumn =
                                matrixGridObject[rowMax, gridContainer.FirstVisibleColumn].GridPoints.FindAll(p => p.IsPointVisible());
                            foreach (GridPoint gridPoint in topCornerPointOfGridColumn)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                            foreach (GridPoint gridPoint in bottomCornerPointOfGridColumn)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                        }
                    }
                }

                // Identify the right most column containing visible points
                if (gridContainer.LastVisibleColumn == -1)
                {
                    var listTotalGridPoints = new List<GridPoint>();
                    rowOfGridObject = GetRowFromGridObjectMatrix(transposedMatrixGridObject, iRowRev--);
                    for (var iRowInd = 0; iRowInd < rowOfGridObject.Count(); iRowInd++)
                    {
                        listTotalGridPoints.AddRange(rowOfGridObject[iRowInd].GridPoints);
                    }
                    listOfPoints = listTotalGridPoints.Where(p => p.IsPointVisible()).ToList();
                    if (listOfPoints.Count > 0)
                    {
                        // The column number is read the same way as for the left column.
                        gridContainer.LastVisibleColumn = listTotalGridPoints[0].CurrentIndex.ColNumber;
                        if (listOfPoints.Count >= 2)
                        {
                            var rowMin = listOfPoints.Min(gridPoint => (gridPoint.CurrentIndex.RowNumber));
                            var rowMax = listOfPoints.Max(gridPoint => (gridPoint.CurrentIndex.RowNumber));
                            var topCornerPointOfGridColumn =
                                matrixGridObject[rowMin, gridContainer.LastVisibleColumn].GridPoints.FindAll(p => p.IsPointVisible());
                            var bottomCornerPointOfGridColumn =
                                matrixGridObject[rowMax, gridContainer.LastVisibleColumn].GridPoints.FindAll(p => p.IsPointVisible());
                            foreach (GridPoint gridPoint in topCornerPointOfGridColumn)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                            foreach (GridPoint gridPoint in bottomCornerPointOfGridColumn)
                            {
                                gridPoint.CurrentState = GridPoint.State.Highlighted;
                            }
                        }
                    }
                }

                #endregion
            } while (iRow <= transposedMatrixGridObject.GetLength(0) - 1 && (gridContainer.FirstVisibleColumn == -1 || gridContainer.LastVisibleColumn == -1));
        }

        /// <summary>
        /// Given two points on the same row or column, this will return a list of all points between them,
        /// as if it were traversing the boustrophedonic pattern, from first to second point.
        /// </summary>
        /// <param name="jobViewModel"> The appliction/appState level object which contain all volatile state
        /// and which gives us access to grid god object </param>
        /// <param name="firstPoint"> The first GridPoint in the pair </param>
        /// <param name="secondPoint"> The last Gridpoint in the pair </param>
        /// <returns> A List of all points traversed when moving through
        /// the boustrophedonic (row or column) path, </returns>
        public static List<GridPoint> GetTraversalPathPoints(SoilSamplingJobViewModel jobViewModel, GridPoint firstPoint, GridPoint secondPoint)
        {
            var gridContainer = jobViewModel.GridContainerInstance;
            var gridInfo = jobViewModel.JobGridInfo;

            var allPoints = new List<GridPoint>();
            // Points on one row give a row-by-row serpentine path; otherwise the points are taken
            // to share a column and the path runs column by column over the transposed matrix.
            if (firstPoint.CurrentIndex.RowNumber == secondPoint.CurrentIndex.RowNumber)
            {
                // The first point lies right of the second, so the starting row runs right to
                // left. The path starts at FirstVisibleRow and moves down when the first point is
                // on that row; otherwise it starts at LastVisibleRow and moves up to row 0.
                if (firstPoint.CurrentIndex.ColNumber > secondPoint.CurrentIndex.ColNumber)
                {
                    if (firstPoint.CurrentIndex.RowNumber == gridContainer.FirstVisibleRow)
                    {
                        bool isCurrentStartingPointLeft = false;
                        // isCurrentStartingPointLeft is true when the starting row is even. Rows
                        // with the same parity as the start are reversed, so the start row runs
                        // right to left, the next left to right, and so on. Example: start row 2
                        // with visible cells in columns 0, 1 and 3 is walked 3, 1, 0, then row 3
                        // is walked in column order.
                        if (gridContainer.FirstVisibleRow % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        // The downward walk runs to the last matrix row, not to LastVisibleRow;
                        // rows with no visible points add nothing.
                        for (var row = gridContainer.FirstVisibleRow; row < gridContainer.TotalGridObjects.GetLength(0); row++)
                        {
                            var listOfVisiblePoints = new List<GridPoint>();
                            var rowOfGridObject = GetRowFromGridObjectMatrix(gridContainer.TotalGridObjects, row);
                            for (var indexOfGridObject = 0; indexOfGridObject < rowOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(rowOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && row % 2 == 0 || !isCurrentStartingPointLeft && row % 2 != 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                // Each point is copied into a new GridPoint with its coordinates,
                                // order number and a new Index, so the titles and states set below
                                // land on the copies, not on the grid's own points.
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                    else
                    {
                        bool isCurrentStartingPointLeft = false;
                        if (gridContainer.LastVisibleRow % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        // The upward walk goes on to row 0, past FirstVisibleRow; empty rows again
                        // add nothing.
                        for (var row = gridContainer.LastVisibleRow; row >= 0 ; row--)
                        {
                            var listOfVisiblePoints = new List<GridPoint>();
                            var rowOfGridObject = GetRowFromGridObjectMatrix(gridContainer.TotalGridObjects, row);
                            for (var indexOfGridObject = 0; indexOfGridObject < rowOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(rowOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && row % 2 == 0 || !isCurrentStartingPointLeft && row % 2 != 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                }
                else
                {
                    // The first point lies left of the second or in the same column: rows of the
                    // opposite parity to the start are reversed, so the start row runs left to
                    // right.
                    if (firstPoint.CurrentIndex.RowNumber == gridContainer.FirstVisibleRow)
                    {
                        bool isCurrentStartingPointLeft = false;
                        if (gridContainer.FirstVisibleRow % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        for (var row = gridContainer.FirstVisibleRow; row < gridContainer.TotalGridObjects.GetLength(0); row++)
                        {
                            var listOfVisiblePoints = new List<GridPoint>();
                            var rowOfGridObject = GetRowFromGridObjectMatrix(gridContainer.TotalGridObjects, row);
                            for (var indexOfGridObject = 0; indexOfGridObject < rowOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(rowOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && row % 2 != 0 || !isCurrentStartingPointLeft && row % 2 == 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                    else
                    {
                        bool isCurrentStartingPointLeft = false;
                        if (gridContainer.LastVisibleRow % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        for (var row = gridContainer.LastVisibleRow; row >= 0 ; row--)
                        {
                            var listOfVisiblePoints = new List<GridPoint>();
                            var rowOfGridObject = GetRowFromGridObjectMatrix(gridContainer.TotalGridObjects, row);
                            for (var indexOfGridObject = 0; indexOfGridObject < rowOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(rowOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && row % 2 != 0 || !isCurrentStartingPointLeft && row % 2 == 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                }
            }
            else
            {
                var transposedMatrixGridObject = TransposeGridObjectMatrix(gridContainer.TotalGridObjects);
                // On the column path a first point below the second makes the starting column run
                // bottom to top, by the same parity rule as for rows. The walk starts at
                // FirstVisibleColumn and moves right when the first point is in that column;
                // otherwise it starts at LastVisibleColumn and moves left to column 0.
                if (firstPoint.CurrentIndex.RowNumber > secondPoint.CurrentIndex.RowNumber)
                {
                    if (firstPoint.CurrentIndex.ColNumber == gridContainer.FirstVisibleColumn)
                    {
                        var isCurrentStartingPointLeft = false;
                        if (gridContainer.FirstVisibleColumn % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        for (var column = gridContainer.FirstVisibleColumn; column < transposedMatrixGridObject.GetLength(0); column++)
                        {
                            List<GridPoint> listOfVisiblePoints = new List<GridPoint>();
                            var columnOfGridObject = GetRowFromGridObjectMatrix(transposedMatrixGridObject, column);
                            for (var indexOfGridObject = 0; indexOfGridObject < columnOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(columnOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && column % 2 == 0 || !isCurrentStartingPointLeft && column % 2 != 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                    else
                    {
                        var isCurrentStartingPointLeft = false;
                        if (gridContainer.LastVisibleColumn % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        for (var column = gridContainer.LastVisibleColumn; column >= 0 ; column--)
                        {
                            var listOfVisiblePoints = new List<GridPoint>();
                            var columnOfGridObject = GetRowFromGridObjectMatrix(transposedMatrixGridObject, column);
                            for (var indexOfGridObject = 0; indexOfGridObject < columnOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(columnOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && column % 2 == 0 || !isCurrentStartingPointLeft && column % 2 != 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                }
                else
                {
                    // A first point above the second, or on the same row, makes the starting
                    // column run top to bottom, and columns of the opposite parity are reversed.
                    if (firstPoint.CurrentIndex.ColNumber == gridContainer.FirstVisibleColumn)
                    {
                        var isCurrentStartingPointLeft = false;
                        if (gridContainer.FirstVisibleColumn % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        for (var column = gridContainer.FirstVisibleColumn; column < transposedMatrixGridObject.GetLength(0); column++)
                        {
                            var listOfVisiblePoints = new List<GridPoint>();
                            var columnOfGridObject = GetRowFromGridObjectMatrix(transposedMatrixGridObject, column);
                            for (var indexOfGridObject = 0; indexOfGridObject < columnOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(columnOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && column % 2 != 0 || !isCurrentStartingPointLeft && column % 2 == 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                    else
                    {
                        var isCurrentStartingPointLeft = false;
                        if (gridContainer.LastVisibleColumn % 2 == 0)
                            isCurrentStartingPointLeft = true;
                        for (var column = gridContainer.LastVisibleColumn; column >= 0 ; column--)
                        {
                            var listOfVisiblePoints = new List<GridPoint>();
                            var columnOfGridObject = GetRowFromGridObjectMatrix(transposedMatrixGridObject, column);
                            for (var indexOfGridObject = 0; indexOfGridObject < columnOfGridObject.Count(); indexOfGridObject++)
                            {
                                listOfVisiblePoints.AddRange(columnOfGridObject[indexOfGridObject].GridPoints);
                            }
                            var listOfVisibleGridPoints = listOfVisiblePoints.Where(p => p.IsPointVisible()).ToList();
                            if (isCurrentStartingPointLeft && column % 2 != 0 || !isCurrentStartingPointLeft && column % 2 == 0)
                            {
                                listOfVisibleGridPoints.Reverse();
                            }
                            foreach (var gridPoint in listOfVisibleGridPoints)
                            {
                                var point = new GridPoint();
                                point.Latitude = gridPoint.Latitude;
                                point.Longitude = gridPoint.Longitude;
                                point.PointOrderNumber = gridPoint.PointOrderNumber;
                                point.CurrentIndex = new Index(gridPoint.CurrentIndex.RowNumber, gridPoint.CurrentIndex.ColNumber);
                                allPoints.Add(point);
                            }
                        }
                    }
                }
            }
            // Reorders the walk so the chosen pair comes first: the first point itself and then
            // the other points of its cell, then the second point and the other points of its
            // cell, then every remaining point in walk order.
            var realPathPoints = new List<GridPoint>();
            if (allPoints != null && allPoints.Count > 0)
            {
                // After getting all the points, define actual path
                List<GridPoint> firsrPoints = allPoints.FindAll(p => p.CurrentIndex == firstPoint.CurrentIndex);
                GridPoint gp1 = firsrPoints.Find(p => p.PointOrderNumber == firstPoint.PointOrderNumber);
                firsrPoints.Remove(gp1);
                realPathPoints.Add(gp1);
                realPathPoints.AddRange(firsrPoints);

                List<GridPoint> secondPoints = allPoints.FindAll(p => p.CurrentIndex == secondPoint.CurrentIndex);
                GridPoint gp2 = secondPoints.Find(p => p.PointOrderNumber == secondPoint.PointOrderNumber);
                secondPoints.Remove(gp2);
                realPathPoints.Add(gp2);
                realPathPoints.AddRange(secondPoints);

                // Points already placed are removed from the rest so none appears twice; the
                // membership test uses GridPoint's equality.
                allPoints.RemoveAll(item => realPathPoints.Contains(item));
                realPathPoints.AddRange(allPoints);

                // The first point's title is the job's SamplingStartPoint, or LastJobEndPoint when
                // sampling continues a previous job; each later point gets the successor of the
                // title before it.
                realPathPoints[0].Title = gridInfo.SamplingStartPoint;
                if (gridInfo.ContinousSampling)
                {
                    //for continuous sampling, start number would be last job end point.
                    realPathPoints[0].Title = gridInfo.LastJobEndPoint;
                }

                String tempTitle = realPathPoints[0].Title;
                SampleFormat sampleIdFormat = (SampleFormat)Enum.Parse(typeof(SampleFormat), gridInfo.SampleIdFormat, true);

                // Index 0 keeps its title and state, and each later point is marked Generated.
                // Numeric titles count up, so "9" is followed by "10", and a non-numeric title
                // throws FormatException. Alphabetical titles use GetNextSamplingId. Alphanumeric
                // titles keep the text ALL_INT_REGEX leaves and add one to the parsed number.
                for (int pointIndex = 1; pointIndex < realPathPoints.Count; pointIndex++)
                {
                    switch (sampleIdFormat)
                    {
                        case SampleFormat.Numeric:
                            int temp = Int32.Parse(tempTitle) + 1;
                            realPathPoints[pointIndex].Title = temp.ToString();
                            break;
                        case SampleFormat.Alphabetical:
                            realPathPoints[pointIndex].Title = GridManipulationUtils.GetNextSamplingId(tempTitle);
                            break;
                        case SampleFormat.Alphanumeric:
                            realPathPoints[pointIndex].Title = Constants.ALL_INT_REGEX.Replace(tempTitle, "") + (Int32.Parse(Constants.ALL_CHAR_REGEX.Replace(tempTitle, "")) + 1);
                            break;
                    }
                    tempTitle = realPathPoints[pointIndex].Title;
                    realPathPoints[pointIndex].CurrentState = GridPoint.State.Generated;
                }
                // The scratch list is cleared and only the reordered, titled copies are returned;
                // an empty walk returns an empty list.
                allPoints.Clear();
            }
            return realPathPoints;
        }

        /// <summary>
        /// Returns the first title after currentTitle, in the job's format, that no sampled point
        /// already uses. Example, Numeric: from "5" with "6" already sampled, the loop tries "6",
        /// finds it taken and returns "7". The Alphanumeric prefix comes from SamplingStartPoint,
        /// not from currentTitle, so the result always carries the start point's prefix.
        /// </summary>
        public static String GetNextTitle(String currentTitle, SoilSamplingJobViewModel currentJobViewModel)
        {
            GridPoint existingPoint = null;
            SampleFormat sampleIdFormat = (SampleFormat)Enum.Parse(typeof(SampleFormat), currentJobViewModel.JobGridInfo.SampleIdFormat, true);
            String newTitle = currentTitle;
            do
            {
                if (sampleIdFormat == SampleFormat.Numeric)
                {
                    newTitle = (Int32.Parse(currentTitle) + 1).ToString();
                }
                else if (sampleIdFormat == SampleFormat.Alphabetical)
                {
                    newTitle = GetNextSamplingId(currentTitle);
                }
                else if (sampleIdFormat == SampleFormat.Alphanumeric)
                {
                    String curTitleInts = Constants.ALL_CHAR_REGEX.Replace(currentTitle, "");
                    String prefix = Constants.ALL_INT_REGEX.Replace(currentJobViewModel.JobGridInfo.SamplingStartPoint, "");
                    newTitle = prefix + (Int32.Parse(curTitleInts) + 1);
                }
                // The candidate becomes the base for the next try, so each pass steps one further
                // past a taken title.
                currentTitle = newTitle;
                // SampledPoints is searched by exact, case-sensitive title match.
                existingPoint =
                        currentJobViewModel.GridContainerInstance.SampledPoints.Find(p => p.Title.Equals(newTitle));
            }
            while (existingPoint != null);
            return newTitle;
        }

        /// <summary>
        ///  Changes the title of points which are not sampled and were traversed in between two selected points
        /// </summary>
        /// <param name="currentJobViewModel">Current job under operation</param>
        public static void ReNumberTraversePathPoints(SoilSamplingJobViewModel currentJobViewModel, String nextTitle)
        {

            // Walks TraversePathPoints in order and gives each unsampled point the next free
            // title, starting with nextTitle; sampled points keep theirs. Example with "11" in
            // SampledPoints: nextTitle "10" over [open, sampled "11", open] gives the first "10",
            // leaves "11" and gives the third "12", because GetNextTitle skips the taken "11".
            for (int i = 0; i < currentJobViewModel.GridContainerInstance.TraversePathPoints.Count; i++)
            {
                GridPoint gp = currentJobViewModel.GridContainerInstance.TraversePathPoints[i];
                if (gp.CurrentState != GridPoint.State.Sampled)
                {
                    gp.Title = nextTitle;
                    // The title advances only after it has been used, so a sampled point in
                    // between does not consume one.
                    nextTitle = GridManipulationUtils.GetNextTitle(nextTitle, currentJobViewModel);
                }
            }

        }

        /// <summary>
        /// Checks that a new title does not go back from lastTitle. Numeric allows an equal number,
        /// such as 5 after 5. Alphabetical compares by character code, so "B" passes after "AA" and
        /// equal titles pass. Alphanumeric needs a strictly larger parsed number and ignores the
        /// prefix, so "A6" after "B5" passes and "A5" after "A5" fails. Other formats always pass.
        /// </summary>
        public static Boolean ValidateNewTitle(String currentTitle, String lastTitle, SoilSamplingJobViewModel currentJobViewModel)
        {
            Boolean toReturn = true;
            SampleFormat sampleIdFormat = (SampleFormat)Enum.Parse(typeof(SampleFormat), currentJobViewModel.JobGridInfo.SampleIdFormat, true);
            if (sampleIdFormat == SampleFormat.Numeric)
            {
                // Non-numeric text in either title throws FormatException instead of returning
                // false.
                Int32 lastTitleInt = Int32.Parse(lastTitle);
                if (Int32.Parse(currentTitle) < lastTitleInt)
                {
                    toReturn = false;
                }
            }
            else if (sampleIdFormat == SampleFormat.Alphabetical)
            {
                if (string.CompareOrdinal(currentTitle, lastTitle) < 0)
                {
                    toReturn = false;
                }
            }
            else if (sampleIdFormat == SampleFormat.Alphanumeric)
            {
                String curTitleInts = Constants.ALL_CHAR_REGEX.Replace(currentTitle, "");
                Int32 lastTitleInt = Int32.Parse(Constants.ALL_CHAR_REGEX.Replace(lastTitle, ""));
                if (Int32.Parse(curTitleInts) <= lastTitleInt)
                {
                    toReturn = false;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Steps an alphabetical sample id forward. The last character moves to the next one, and a
        /// final 'Z' becomes 'A' and carries into the rest by recursion. When ALL_Z_REGEX matches,
        /// the result is an all-'A' string one character longer than the input. The id must not be
        /// empty, since the first line reads index Length - 1.
        /// </summary>
        public static String GetNextSamplingId(String currentColumn)
        {
            var lastChar = currentColumn[currentColumn.Length - 1];
            if (Constants.ALL_Z_REGEX.IsMatch(currentColumn))
            {
                String toReturn = String.Empty;
                for (var i = 0; i < currentColumn.Length; i++)
                {
                    toReturn += "A";
                }
                return (toReturn + "A");
            }
            if (lastChar == 'Z')
            {
                return GetNextSamplingId(currentColumn.Remove(currentColumn.Length - 1, 1)) + "A";
            }
            // ++lastChar moves to the next character code, so 'A' becomes 'B'; only an uppercase
            // 'Z' triggers the carry above.
            return (currentColumn.Remove(currentColumn.Length - 1, 1)) + ++lastChar;
        }

        /// <summary>
        /// Gets the 2 known points in any direction, from the currently selected point.
        /// </summary>
        /// <returns>A List of Gridpoints representing the two neighboring points.</returns>
        public static List<GridPoint> GetPossibleNextPoints(GridContainerViewModel gridContainer, GridPoint selectedGridPoint)
        {
            // Returns the selected point, then up to two neighbours. One comes from along its row
            // when it lies on the first or last visible row. The other comes from along its column
            // when it lies on the first or last visible column. A corner point can get both, and a
            // point on no outer row or column gets only itself.
            var toReturn = new List<GridPoint>();
            toReturn.Add(selectedGridPoint);

            GridObject[,] totalGridObjects;
            if (selectedGridPoint.CurrentIndex.RowNumber == gridContainer.FirstVisibleRow || selectedGridPoint.CurrentIndex.RowNumber == gridContainer.LastVisibleRow)
            {
                var rows = GetRowFromGridObjectMatrix(gridContainer.TotalGridObjects, selectedGridPoint.CurrentIndex.RowNumber);
                List<GridPoint> possibleNextPoints = new List<GridPoint>();

                for (var x = 0; x < rows.Count(); x++)
                {
                    possibleNextPoints.AddRange(rows[x].GridPoints);
                }
                List<GridPoint> visibleNextPoints = possibleNextPoints.Where(p => p.IsPointVisible()).ToList();
                // cols holds the distinct column numbers of the row's visible points, gathered
                // cell by cell from the left.
                List<int> cols = visibleNextPoints.Select(C => C.CurrentIndex.ColNumber).Distinct().ToList();
                if (visibleNextPoints.Count > 1 && cols.Count > 1)
                {
                    // At the rightmost visible column the neighbour comes from the column before
                    // it; any other selection takes the second visible column, the left end's
                    // neighbour. The neighbour is the first visible point in that cell.
                    if (selectedGridPoint.CurrentIndex.ColNumber == cols[cols.Count - 1])
                    {
                        toReturn.Add(
                            gridContainer.TotalGridObjects[
                                selectedGridPoint.CurrentIndex.RowNumber, cols[cols.Count - 2]].
                                GridPoints.Find(obj => obj.IsPointVisible()));
                    }
                    else
                    {
                        toReturn.Add(
                            gridContainer.TotalGridObjects[
                                selectedGridPoint.CurrentIndex.RowNumber, cols[1]].GridPoints.Find(obj => obj.IsPointVisible()));
                    }
                }
            }

            // Transposing lets the row helper read the selected point's column.
            totalGridObjects = TransposeGridObjectMatrix(gridContainer.TotalGridObjects);

            if (selectedGridPoint.CurrentIndex.ColNumber == gridContainer.FirstVisibleColumn || selectedGridPoint.CurrentIndex.ColNumber == gridContainer.LastVisibleColumn)
            {
                var columns = GetRowFromGridObjectMatrix(totalGridObjects, selectedGridPoint.CurrentIndex.ColNumber);
                List<GridPoint> possibleNextPoints = new List<GridPoint>();

                for (var x = 0; x < columns.Count(); x++)
                {
                    possibleNextPoints.AddRange(columns[x].GridPoints);
                }
                List<GridPoint> visibleNextPoints = possibleNextPoints.Where(p => p.IsPointVisible()).ToList();
                List<int> rows = visibleNextPoints.Select(C => C.CurrentIndex.RowNumber).Distinct().ToList();
                if (visibleNextPoints.Count > 1 && rows.Count > 1)
                {
                    // The same rule as for rows: at the bottom visible row take the row above it,
                    // otherwise take the second visible row.
                    if (selectedGridPoint.CurrentIndex.RowNumber == rows[rows.Count - 1])
                    {
                        toReturn.Add(
                            gridContainer.TotalGridObjects[rows[rows.Count - 2], selectedGridPoint.CurrentIndex.ColNumber].GridPoints.Find(obj => obj.IsPointVisible()));
                    }
                    else
                    {
                        toReturn.Add(
                            gridContainer.TotalGridObjects[rows[1], selectedGridPoint.CurrentIndex.ColNumber].GridPoints.Find(obj => obj.IsPointVisible()));
                    }
                }
            }
            // The list has one to three entries, with the selected point always first.
            return toReturn;
        }

    }
}
