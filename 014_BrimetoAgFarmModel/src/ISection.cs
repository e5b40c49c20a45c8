namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// This is a section.
    /// </summary>
    public interface ISection
    {
        /// <summary>
        /// The Width of the Section.
        /// </summary>
        double Width { get; set; }
        /// <summary>
        /// The Center Offset of the Section
        /// </summary>
        double CenterOffset { get; set; }
        /// <summary>
        /// These offsets have no stated unit; keep it the same as Width and CenterOffset.
        /// </summary>
        double InLineOffset { get; set; }
        double VerticalOffset { get; set; }
    }
}
