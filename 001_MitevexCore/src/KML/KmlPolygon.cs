using System.Collections.Generic;
using System.Globalization;

namespace Mitevex.Core.KML
{
    /// <summary>
    /// A single ring of points parsed from a KML coordinates string.
    /// </summary>
    public class KmlPolygon
    {
        public KmlPolygon()
        {
            Coordinates = new List<KmlCoordinate>();
        }

        public List<KmlCoordinate> Coordinates { get; private set; }

        /// <summary>
        /// Appends to any points already held rather than replacing them.
        /// </summary>
        public void AddPoints(string points)
        {
            Coordinates.AddRange(ParseCoordinates(points));
        }

        /// <summary>
        /// Input is whitespace-separated "lon,lat" tuples; with "-1.5,52.3 -1.6,52.4" it yields
        /// two points, latitude first.
        /// </summary>
        private static List<KmlCoordinate> ParseCoordinates(string value)
        {
            List<KmlCoordinate> coordinateSet = new List<KmlCoordinate>();
            bool done = false;
            int start = 0;

            while (!done)
            {
                // A space, tab or line break closes a tuple; the end of the string closes the last
                // one and ends the loop.
                int stop = value.IndexOfAny(new[] { ' ', '\t', '\r', '\n' }, start);
                if (stop == -1)
                {
                    done = true;
                    stop = value.Length;
                }

                // A tuple written as "lon,lat,alt" ends the latitude text at the second comma; the
                // altitude is dropped.
                int comma = value.IndexOf(',', start, stop - start);
                if (comma != -1)
                {
                    int latEnd = value.IndexOf(',', comma + 1);
                    if (latEnd == -1 || latEnd > stop)
                        latEnd = stop;
                    // Invariant culture keeps '.' as the decimal point whatever the device locale
                    // is.
                    double x = double.Parse(value.Substring(start, comma - start), CultureInfo.InvariantCulture);
                    double y = double.Parse(value.Substring(comma + 1, latEnd - comma - 1), CultureInfo.InvariantCulture);

                    // Start moves on past the tuple just read.
                    start = stop + 1;
                    KmlCoordinate coor = new KmlCoordinate(y, x); //x and y are reversed in kml for some fucking reason
                    coordinateSet.Add(coor);
                }
                else
                {
                    // A segment with no comma, such as whitespace before, after or between
                    // tuples, is skipped.
                    start = stop + 1;
                }
            }
            return coordinateSet;
        }
    }
}
