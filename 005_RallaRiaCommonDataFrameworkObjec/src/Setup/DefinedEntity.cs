namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A setup item from a fixed list, identified by a number.
    /// </summary>
    public class DefinedEntity : Entity
    {
        public long Id { get; set; }
    }
}
