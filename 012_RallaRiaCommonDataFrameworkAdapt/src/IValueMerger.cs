using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper
{
    /// <summary>
    /// Merges a value already mapped with a newly mapped one.
    /// </summary>
    public interface IValueMerger
    {
        string Merge(string original, string newValue);
        NumericRepresentationValue Merge(NumericRepresentationValue original, NumericRepresentationValue newValue);
    }
}
