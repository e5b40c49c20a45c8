/*
 * Merges an incoming value into an existing one. For strings, a non-empty new value wins. For
 * numeric representation values, whichever side has a null Value gives way. When both are present,
 * the original is kept only if it holds a positive number.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using NumericValue = AgGateway.ADAPT.ApplicationDataModel.Representations.NumericValue;

namespace RallaRia.CommonDataFramework.AdaptMapper
{
    public class ValueMerger : IValueMerger
    {
        public string Merge(string original, string newValue)
        {
            return !string.IsNullOrEmpty(newValue) ? newValue : original;
        }

        public NumericRepresentationValue Merge(NumericRepresentationValue original, NumericRepresentationValue newValue)
        {
            if (original?.Value == null)
            {
                return newValue;
            }
            if (newValue?.Value == null)
            {
                return original;
            }

            // A zero, negative or non-NumericValue original gives way. For example, original 0
            // with new 5 returns the new value, while original 3 with new 5 returns the original.
            if ((original.Value as NumericValue)?.Value > 0)
            {
                return original;
            }
            else
            {
                return newValue;
            }
        }
    }
}
