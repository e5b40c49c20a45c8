namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class RasterPointCache
    {
        private readonly bool?[,,] _cache;

        public RasterPointCache(bool?[,,] injectedCache)
        {
            _cache = injectedCache;
        }

        /// <summary>
        /// Each dimension gets one extra slot because a grid of n cells has n + 1 corner lines;
        /// depth is the number of rings.
        /// </summary>
        public RasterPointCache(int width, int height, int depth)
        {
            // west/north point, east/north point, west/south point, east/south point and center point
            _cache = new bool?[width + 1, height + 1, depth + 1];
        }

        public void AddValue(int cellOffsetX, int cellOffsetY, int polygonId, PointLocation location, bool value)
        {
            // Corners are stored by shared grid vertex so neighbouring cells reuse results. The
            // cell's own slot is SW; rows increase northward, so NW and NE use row + 1.
            if (location == PointLocation.NE)
            {
                cellOffsetX++;
                cellOffsetY++;
            }

            if (location == PointLocation.SE)
            {
                cellOffsetX++;
            }

            if (location == PointLocation.NW)
            {
                cellOffsetY++;
            }

            _cache[cellOffsetX, cellOffsetY, polygonId] = value;
        }

        public bool? GetValue(int cellOffsetX, int cellOffsetY, int polygonId, PointLocation pointLocation)
        {
            // The mapping must match AddValue exactly, or lookups read slots written for a
            // different corner.
            if (pointLocation == PointLocation.NE)
            {
                cellOffsetX++;
                cellOffsetY++;
            }

            if (pointLocation == PointLocation.SE)
            {
                cellOffsetX++;
            }

            if (pointLocation == PointLocation.NW)
            {
                cellOffsetY++;
            }

            return _cache[cellOffsetX, cellOffsetY, polygonId];
        }
    }
}
