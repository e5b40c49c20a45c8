namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The sequences run at headland and passable boundaries.
    /// </summary>
    public class AutomationSettingsBoundarySequence
    {
        public BoundarySequence Headland { get; set; }

        public BoundarySequence Passable { get; set; }
    }
}
