namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A farm of a client.
    /// </summary>
    public class Farm : UniqueEntity
    {
        public Client Client { get; set; }
    }
}
