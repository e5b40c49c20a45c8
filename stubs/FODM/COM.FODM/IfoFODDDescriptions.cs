// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the entry object of a driver: lists the drivers (FODDs) it holds and creates them
using System.Collections;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// The entry object of a driver: lists the drivers (FODDs) it holds and creates them.
    /// </summary>
    public interface IfoFODDDescriptions : IEnumerable
    {
        bool Initialize();
        object IsInitialized { get; }
        string Name { get; }
        string Description { get; }
        string Version { get; }
        string ProgID { get; }
        string Language { get; set; }
        int Count { get; }
        IfoFODDDescription this[object vKey] { get; }
        bool CanAbout { get; }
        bool About();
        bool CanConfigure { get; }
        bool Configure(string sKey);
        IfoFODD InstantiateFODD(object vKey);
        IfoPublisher InstantiatePublisher(object vKey);
    }
}
