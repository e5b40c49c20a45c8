// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: second version of the driver entry object, with typed descriptions
namespace MapShots.COM.FODM
{
    /// <summary>
    /// Second version of the driver entry object, with typed descriptions.
    /// </summary>
    public interface IfoFODDDescriptions2 : IfoFODDDescriptions
    {
        new IfoFODDDescription2 this[object vKey] { get; }
    }
}
