namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A person who operates machines.
    /// </summary>
    public class Operator : UniqueEntity
    {
        public string License { get; set; }
    }
}
