namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Compares two colour legends.
    /// </summary>
    internal class IsoColourLegendComparer : IEqualityComparer<IsoColourLegend>
    {  
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type FarmDataObject to compare.</param>
        /// <param name="y">The second object of type FarmDataObject to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(IsoColourLegend x, IsoColourLegend y)
        {
            // Range order does not matter: both sides are sorted by MinimumValue before an
            // element-by-element compare with IsoColourRangeComparer. Id is not compared, so
            // legends with different ids can be equal.
            if (x.DefaultColour == y.DefaultColour &&
                x.Ranges.Count() == y.Ranges.Count() &&
                x.Ranges.OrderBy(o => o.MinimumValue).SequenceEqual(y.Ranges.OrderBy(o => o.MinimumValue), new IsoColourRangeComparer()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The hashcode.</returns>
        public int GetHashCode(IsoColourLegend obj)
        {
            // The default colour only adds to the hash when it has a value.
            int hash = 17;
            if (obj.DefaultColour.HasValue)
            {
                hash = hash * 23 + obj.DefaultColour.GetHashCode();
            }

            // This combines the hashes of the ranges so that range order does not matter.
            var rangeComparer = new IsoColourRangeComparer();
            hash = hash * 23 + obj.Ranges.Aggregate(0, (h, r) => unchecked(h + rangeComparer.GetHashCode(r)));

            return hash;
        }
    }
}
