// Recording stand-in for the FODM desktop host, which can't be had: one site a driver added to a region.
using System.Collections.Generic;
using MapShots.COM.FODM;
using MapShots.COM.UOM;
using mpsUOMEngine;

namespace FODM.Host
{
    /// <summary>
    /// A site as it was added, and the sensor values committed to it by Update.
    /// </summary>
    public class HostSite
    {
        public HostSite(double longitude, double latitude, double utc, FODM_MappableStates state, bool isWorking, double heading, ImpsUOMValue timeSpent, ImpsUOMValue distance, ImpsUOMValue direction, ImpsUOMValue elevation)
        {
            Longitude = longitude;
            Latitude = latitude;
            UTC = utc;
            State = state;
            IsWorking = isWorking;
            Heading = heading;
            // The driver reuses its value objects for every site, so each is copied.
            TimeSpent = mpsUOMValue.Copy(timeSpent);
            Distance = mpsUOMValue.Copy(distance);
            Direction = mpsUOMValue.Copy(direction);
            Elevation = mpsUOMValue.Copy(elevation);
            SensorValues = new Dictionary<string, double>();
        }

        public double Longitude { get; private set; }
        public double Latitude { get; private set; }
        public double UTC { get; private set; }
        public FODM_MappableStates State { get; private set; }
        public bool IsWorking { get; private set; }
        public double Heading { get; private set; }
        public mpsUOMValue TimeSpent { get; private set; }
        public mpsUOMValue Distance { get; private set; }
        public mpsUOMValue Direction { get; private set; }
        public mpsUOMValue Elevation { get; private set; }
        public Dictionary<string, double> SensorValues { get; private set; }
    }
}
