namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Collections.Generic;

    /// <summary>
    /// Equality comparer for coloor range
    /// </summary>
    internal class IsoColourRangeComparer : IEqualityComparer<IsoColourRange>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object of type FarmDataObject to compare.</param>
        /// <param name="y">The second object of type FarmDataObject to compare.</param>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        public bool Equals(IsoColourRange x, IsoColourRange y)
        {
            // Two ranges are equal only when the minimum, maximum and colour all match.
            if (x.MinimumValue == y.MinimumValue &&
                x.MaximumValue == y.MaximumValue &&
                x.Colour == y.Colour)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the hash code for the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The hashecode.</returns>
        public int GetHashCode(IsoColourRange obj)
        {
            // Using documented approach for overwriting Object.GetHashCode, see 
            // http://msdn.microsoft.com/en-us/library/system.object.gethashcode(v=VS.110).aspx
            unchecked
            {
                // unchecked lets the multiply and add wrap instead of throwing on overflow; 17 and
                // 23 are the seed and multiplier that combine the three fields.
                int hash = 17;
                // The fields are combined in the order minimum, maximum, colour, the same fields
                // Equals compares, so equal ranges always hash the same.
                hash = ((hash * 23) + obj.MinimumValue.GetHashCode()) * 23 + obj.MaximumValue.GetHashCode();
                return hash * 23 + obj.Colour.GetHashCode();
            }
        }
    }
}
