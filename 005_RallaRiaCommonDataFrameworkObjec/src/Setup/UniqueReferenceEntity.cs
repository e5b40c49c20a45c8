namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A setup item that may also carry the number of a reference list entry.
    /// </summary>
    public class UniqueReferenceEntity : UniqueEntity
    {
        public int? ReferenceId { get; set; }

        public bool ReferenceIdSpecified { get; set; }
    }
}
