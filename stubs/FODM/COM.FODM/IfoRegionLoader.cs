// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: what a driver fills one region through
using MapShots.COM.UOM;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// What a driver fills one region through.
    /// </summary>
    public interface IfoRegionLoader
    {
        IfoRegion Region { get; }
        IfoMachineUse AddMachineUse(IfoMachine machine, object parentUse, string description, bool isPrimary);
        IfoProductUse AddProductUse(IfoProduct product);
        IfoContainerProductUse LinkProductToContainer(IfoProductUse productUse, IfoContainerUse containerUse, int index);
        bool AddFCDSite(double longitude, double latitude, double utc, FODM_MappableStates state, bool isWorking, double heading, ImpsUOMValue timeSpent, ImpsUOMValue distance, ImpsUOMValue direction, ImpsUOMValue elevation);
        /// <summary>Commits the sensor-use values to the site added last.</summary>
        void Update();
    }
}
