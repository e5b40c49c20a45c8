namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A width given as a plain distance.
    /// </summary>
    public class Distance : DistanceChoice
    {

    }
}
