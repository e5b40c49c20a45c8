/*
 * Builds the tile request settings for one vehicle's location history over a time window. The
 * constructor fills a key/value map with the window start and end in UTC, the vehicle id and fixed
 * flags, then hands the map to the base class. ResetAttributes later moves the window by replacing
 * only the two time keys through Attributes.
 */
using System;
using System.Collections.Generic;

namespace Mitevex.Core.TileServer
{
    public class CFFleetHistoryTileServerConfig : CFTileServerConfig
    {
        public Dictionary<string, string> attributes;

        private const string CacheFolderForAssetHistory = "assetLocation";

        /// <summary>
        /// Returns a fixed address, so this property does not report the tileBaseURL passed to the
        /// constructor.
        /// </summary>
        public override string TileServerBaseURL
        {
            get { return "https://tile.example"; }
        }

        public class TileStrategy
        {
            public static string AssetLocation = "assetLocation";
        }

        public CFFleetHistoryTileServerConfig(string tileBaseURL, string tileSessionId, int vehicleId, DateTime startTime, int hours)
            : base(tileBaseURL, tileSessionId, TileStrategy.AssetLocation, TileInputType.GoogleTileImage)
        {
            attributes = new Dictionary<string, string>();
            attributes.Add("st", startTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
            attributes.Add("et", startTime.AddHours(hours).ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
            attributes.Add("id", vehicleId.ToString());
            attributes.Add ("sp", "true");
            attributes.Add ("sl", "true");
            attributes.Add ("cp", "true");
            attributes.Add ("cl", "true");
            attributes.Add ("spd", "5");
            Attributes = attributes;
        }

        public void ResetAttributes(DateTime startTime, int hours)
        {
            // Removing first keeps Add from throwing on a key that already exists; Remove on a
            // missing key just returns false.
            Attributes.Remove("st");
            Attributes.Remove("et");
            Attributes.Add("st", startTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
            Attributes.Add("et", startTime.AddHours(hours).ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ssZ"));
        }
    }
}
