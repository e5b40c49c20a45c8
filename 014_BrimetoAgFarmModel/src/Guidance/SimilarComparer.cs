using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Guidance
{
    /// <summary>
    /// Provides default implementation of IEqualityComparer which determines are two comparable objects similar or not.
    /// </summary>
    public class SimilarComparer : IEqualityComparer<PatternGroup>, IEqualityComparer<Pattern>
    {
        /// <summary>
        /// Gets the only instance of class which provides default implementation of IEqualityComparer.
        /// </summary>
        public static SimilarComparer Default { get { return _default; } }

        #region Implementation of IEqualityComparer

        public Boolean Equals(PatternGroup x, PatternGroup y)
        {
            return Equals(x, y, GetSimilarityValues);
        }

        /// <summary>
        /// The hash is just the count of values, which stays consistent with Equals because similar
        /// objects always have equal counts.
        /// </summary>
        public Int32 GetHashCode(PatternGroup obj)
        {
            List<Double> values = new List<Double>();
            GetSimilarityValues(obj, values);
            return values.Count;
        }

        public Boolean Equals(Pattern x, Pattern y)
        {
            return Equals(x, y, GetSimilarityValues);
        }

        public Int32 GetHashCode(Pattern obj)
        {
            List<Double> values = new List<Double>();
            GetSimilarityValues(obj, values);
            return values.Count;
        }

        #endregion

        /// <summary>
        /// Determines whether the specified case is equal to the second object.
        /// </summary>
        /// <typeparam name="T">Type of compared objects.</typeparam>
        /// <param name="x">First object.</param>
        /// <param name="y">Second object.</param>
        /// <param name="getValues">Delegate to get similarity value for specified object.</param>
        /// <returns>True if the specified case is equal to the second object, otherwise false.</returns>
        public static Boolean Equals<T>(T x, T y, Action<T, List<Double>> getValues)
        {
            // Values are coordinates scaled by 1e7, so a 0.5 tolerance is 5e-8 degrees; both lists
            // must also match in length.
            List<Double> xvalues = new List<Double>();
            getValues(x, xvalues);
            List<Double> yvalues = new List<Double>();
            getValues(y, yvalues);

            if (xvalues.Count != yvalues.Count)
                return false;

            var q = xvalues.Zip(yvalues, (a, b) => Math.Abs(a - b));
            // Separators match because MaxValue minus MaxValue is 0; a separator against a
            // coordinate gives a huge difference and fails.
            return q.All(diff => diff < 0.5);
        }

        public static void GetSimilarityValues(PatternGroup group, List<Double> result)
        {
            foreach(Pattern p in group.Patterns)
            {
                GetSimilarityValues(p, result);
                // separator between patterns
                result.Add(Double.MaxValue);
            }
        }

        private static void GetSimilarityValues(Pattern x, List<Double> result)
        {
            // Dynamic dispatch picks the most specific overload at runtime, so Headland uses its
            // own overload rather than Curve's; a Pattern with no match throws at runtime.
            GetPatternValues((dynamic)x, result);
        }

        private static void GetPatternValues(ABLine x, List<Double> result)
        {
            GetSimilarityValues(x.A, result);
            GetSimilarityValues(x.B, result);
        }

        private static void GetPatternValues(Curve x, List<Double> result)
        {
            GetSimilarityValues(x.Points, result);
        }

        private static void GetPatternValues(Headland x, List<Double> result)
        {
            // Compared as an open ring, passed through Point.AsOpenRing.
            GetSimilarityValues(Point.AsOpenRing(x.Points), result);
        }

        private static void GetPatternValues(Pivot x, List<Double> result)
        {
            GetSimilarityValues(x.Center, result);
        }

        private static void GetSimilarityValues(IEnumerable<Point> points, List<Double> result)
        {
            foreach(Point p in points)
            {
                GetSimilarityValues(p, result);
            }
        }

        private static void GetSimilarityValues(Point point, List<Double> result)
        {
            result.Add(PrecisionConst * point.Latitude);
            result.Add(PrecisionConst * point.Longitude);
        }

        #region Data Members

        private const Double PrecisionConst = 1e7;

        private static readonly SimilarComparer _default = new SimilarComparer();

        #endregion
    }
}
