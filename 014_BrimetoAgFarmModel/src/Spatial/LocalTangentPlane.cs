using System;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Spatial
{
    /// <summary>
    /// Offsets in meters east, north and up from the plane origin, plus any false offsets.
    /// </summary>
    public class LtpENU
    {
        public double E { get; set; }
        public double N { get; set; }
        public double U { get; set; }
    }

    /// <summary>
    /// The Local Tangent Plane is useful for understanding the global
    /// xyz in terms of a local position around an arbitrary point
    /// Local Tangent Plane is as phrased as:
    /// The East North Up (ENU) coordinate system.
    /// </summary>
    public class LocalTangentPlane
    {
        /// <summary>
        /// Origin in earth-centred XYZ meters; every projection is taken relative to it.
        /// </summary>
        double _originX;
        double _originY;
        double _originZ;
        /// <summary>
        /// WGS 84 semi-major axis in meters and first eccentricity squared.
        /// </summary>
        double _a = 6378137.0;
        double _e2 = 6.69437999014e-3;
        LtpENU _falseENU = new LtpENU();
        /// <summary>
        /// Row-major 3x3 ECEF-to-ENU rotation; its transpose is used for the inverse.
        /// </summary>
        double[] _matrix = new double[9];

        /// <summary>
        /// The origin is fixed at construction; a missing altitude counts as zero. The false offset
        /// is added after projection and removed before unprojection.
        /// </summary>
        public LocalTangentPlane(Point origin, LtpENU falseENU = null)
        {
            if (falseENU != null)
            {
                _falseENU = falseENU;
            }

            InitializeMatrix(origin.Latitude, origin.Longitude);
            LLAToECEF(origin.Latitude, origin.Longitude, origin.Altitude ?? 0, out _originX, out _originY, out _originZ);
        }

        void InitializeMatrix(double originLat, double originLon)
        {
            double originLatRad = SpatialUtilities.DegreesToRadians(originLat);
            double originLonRad = SpatialUtilities.DegreesToRadians(originLon);
            // Perform rotation ECEF -> ENU.
            //
            //   Rotation about the Z axis should be given to bring
            //   the X axis into the same plane as the local latitude.
            //   This requires a rotation of -90 deg - longitude.
            //
            //   The rotation matrix is given by:
            //     [ -sin(long)           cos(long)            0   ]
            //     [ -cos(long)*sin(lat) -sin(long)*sin(lat)  cos(lat) ]
            //     [  cos(long)*cos(lat)  sin(long)*cos(lat)  sin(lat) ]
            //

            double sinlat = Math.Cos(originLatRad);
            // Despite their names, sinlat and sinlon hold cosines and the oneMsin variables hold
            // sines, so the matrix below matches the documented one. Swapping them breaks both
            // directions.
            double oneMsinlat = Math.Sin(originLatRad);
            double sinlon = Math.Cos(originLonRad);
            double oneMsinlon = Math.Sin(originLonRad);

            _matrix[0] = -oneMsinlon;               //a11
            _matrix[1] = sinlon;                    //a12
            _matrix[2] = 0;                         //a13

            _matrix[3] = -oneMsinlat * sinlon;      //a21
            _matrix[4] = -oneMsinlat * oneMsinlon;  //a22
            _matrix[5] = sinlat;                    //a23

            _matrix[6] = sinlat * sinlon;           //a31
            _matrix[7] = sinlat * oneMsinlon;       //a32
            _matrix[8] = oneMsinlat;                //a33
        }

        void LLAToECEF(double lat, double lon, double alt, out double x, out double y, out double z)
        {
            //Convert from degrees to radians
            double radianLat = SpatialUtilities.DegreesToRadians(lat);
            double radianLon = SpatialUtilities.DegreesToRadians(lon);
            double sinlat = Math.Sin(radianLat);
            double coslat = Math.Cos(radianLat);
            double sinlon = Math.Sin(radianLon);
            double coslon = Math.Cos(radianLon);
            // Prime-vertical radius of curvature; at the equator it equals _a, and it grows toward
            // the poles.
            double n = _a / Math.Sqrt(1 - _e2 * sinlat * sinlat);

            x = (n + alt) * coslat * coslon;
            y = (n + alt) * coslat * sinlon;
            z = (n * (1 - _e2) + alt) * sinlat;
        }

        void ECEFToENU(double x, double y, double z, out double e, out double n, out double u)
        {
            // locate the origin at the center of earth
            x = x - _originX;
            y = y - _originY;
            z = z - _originZ;

            // rotate our origin according to ENU
            e = _matrix[0] * x + _matrix[1] * y + _matrix[2] * z;
            n = _matrix[3] * x + _matrix[4] * y + _matrix[5] * z;
            u = _matrix[6] * x + _matrix[7] * y + _matrix[8] * z;

            // apply the false East and North.
            e = e + (_falseENU.E);
            n = n + (_falseENU.N);
            u = u + (_falseENU.U);
        }

        /// <summary>
        /// Inverse of ECEFToENU: because the matrix is orthonormal, its transpose is its inverse,
        /// hence the column-wise indices.
        /// </summary>
        void ENUToECEF(double e, double n, double u, out double x, out double y, out double z)
        {
            // replace false East and North.
            e = e - (_falseENU.E);
            n = n - (_falseENU.N);
            u = u - (_falseENU.U);

            // rotate our origin according to ECEF
            x = _matrix[0] * e + _matrix[3] * n + _matrix[6] * u;
            y = _matrix[1] * e + _matrix[4] * n + _matrix[7] * u;
            z = _matrix[2] * e + _matrix[5] * n + _matrix[8] * u;

            // set the origin at the center of earth
            x += _originX;
            y += _originY;
            z += _originZ;
        }

        /// <summary>
        /// Iterative geodetic inversion. p is clamped to 0.1 m so the first division cannot hit
        /// zero on the polar axis.
        /// </summary>
        void ECEFToLLA(double x, double y, double z, out double lat, out double lon, out double alt)
        {
            double p = Math.Max(Math.Sqrt(x * x + y * y), 0.1); // ensure greater than 0.
            double th = z / p;
            lat = Math.Atan(th / (1.0 - _e2));
            lon = Math.Atan2(y, x);
            alt = 0.0;
            int calcCount = 0;
            double lastAlt = 0.0;

            for (;;)
            {
                lastAlt = alt;
                double sinlat = Math.Sin(lat);
                double n = _a / Math.Sqrt(1.0 - _e2 * sinlat * sinlat);
                double pOVcoslat = p / Math.Cos(lat);
                alt = pOVcoslat - n;
                lat = Math.Atan2(th * pOVcoslat, (1.0 - _e2) * n + alt);

                // Stops once altitude changes by 0.2 m or less, or after 20 passes, whichever
                // comes first; the last estimate is returned either way.
                if (Math.Abs(alt - lastAlt) <= 0.2)
                {
                    break;
                }
                else if (++calcCount >= 20)
                {
                    break;
                }
            }

            lat = SpatialUtilities.RadiansToDegrees(lat);
            lon = SpatialUtilities.RadiansToDegrees(lon);
        }

        /// <summary>
        /// Projects the LLA geometry to the local plane.
        /// </summary>
        /// <param name="lla"></param>
        /// <returns></returns>
        public LtpENU Project(Point lla)
        {
            double x, y, z, e, n, u;
            LLAToECEF(lla.Latitude, lla.Longitude, lla.Altitude ?? 0, out x, out y, out z);
            ECEFToENU(x, y, z, out e, out n, out u);
            return new LtpENU() { E = e, N = n, U = u };
        }

        /// <summary>
        /// Converts the projected geometry on the plane back to an LLA geometry.
        /// </summary>
        /// <param name="enu"></param>
        /// <returns></returns>
        public Point Unproject(LtpENU enu)
        {
            double x, y, z;
            ENUToECEF(enu.E, enu.N, enu.U, out x, out y, out z);
            double lat, lon, alt;
            ECEFToLLA(x, y, z, out lat, out lon, out alt);
            return new Point() { Latitude = lat, Longitude = lon, Altitude = alt };
        }

        /// <summary>
        /// Moves the LLA geometry by the distance along the specified heading.
        /// </summary>
        /// <param name="lla"></param>
        /// <param name="distance"></param>
        /// <param name="heading"></param>
        /// <returns></returns>
        public Point MoveAlong(Point lla, double distance, double heading)
        {
            var enu = Project(lla);
            var ret = MoveAlong(enu, distance, heading);
            return Unproject(ret);
        }

        /// <summary>
        /// Moves the ENU position by the distance along the specified heading.
        /// </summary>
        /// <param name="enu"></param>
        /// <param name="distance"></param>
        /// <param name="heading"></param>
        public LtpENU MoveAlong(LtpENU enu, double distance, double heading)
        {
            // Heading is in degrees clockwise from north, so sine gives the east part and cosine
            // the north part. Example: 90 degrees and 10 m adds 10 to E and 0 to N. Up is left
            // unchanged.
            heading = SpatialUtilities.DegreesToRadians(heading);
            double sinh = Math.Sin(heading);
            double cosh = Math.Cos(heading);
            double e = enu.E + sinh * distance;
            double n = enu.N + cosh * distance;
            return new LtpENU() { E = e, N = n, U = enu.U };
        }

        /// <summary>
        /// Calculates the distance by projecting the Llas to the xy plane.
        /// </summary>
        /// <param name="lla1"></param>
        /// <param name="lla2"></param>
        /// <returns></returns>
        public double Distance(Point lla1, Point lla2)
        {
            var xy1 = Project(lla1);
            var xy2 = Project(lla2);
            return Distance(xy1, xy2);
        }

        /// <summary>
        /// Calculates the distance between 2 xy on this plane.
        /// </summary>
        /// <param name="enu1"></param>
        /// <param name="enu2"></param>
        public double Distance(LtpENU enu1, LtpENU enu2)
        {
            // Horizontal distance only; the difference in Up is ignored.
            double dx = enu1.E - enu2.E;
            double dy = enu1.N - enu2.N;

            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
