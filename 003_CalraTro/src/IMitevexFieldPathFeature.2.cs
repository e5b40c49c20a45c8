namespace CalraTro
{
    /// <summary>
    /// A field path feature identified by row id and version, with its data.
    /// </summary>
    public interface IMitevexFieldPathFeature
    {
        string RowId { get; set; }
        byte[] RowVersion { get; set; }
        string Name { get; set; }
        MitevexFieldPathFeatureData Data { get; set; }

        /// <summary>
        /// Compares two features for similarity.
        /// </summary>
        bool IsSimilar(IMitevexFieldPathFeature compare);
    }
}
