using System;

namespace Brimeto.Ag.FarmModel.Support
{
    /// <summary>
    /// String helpers.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The leftmost <paramref name="length"/> characters of the string (all of it when shorter).
        /// </summary>
        public static string Left(this string value, int length)
        {
            if (value == null) return null;
            if (length <= 0) return String.Empty;
            return value.Length <= length ? value : value.Substring(0, length);
        }
    }
}
