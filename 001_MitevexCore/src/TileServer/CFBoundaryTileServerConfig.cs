using System.Collections.Generic;
namespace Mitevex.Core.TileServer
{
    /// <summary>
    /// Requests field boundary tiles using the fill colour, outline colour and label flag as tile
    /// attributes.
    /// </summary>
    public class CFBoundaryTileServerConfig : CFTileServerConfig
    {
        public Dictionary<string, string> attributes;
        private bool showLabels;
        private double zoomLevelToTurnOffLabels;
        private const string CacheFolderForFieldBoundary = "fieldboundaries";

        public class TileStrategy
        {
            public static string Boundary = "boundary";
        }

        public CFBoundaryTileServerConfig(string tileBaseURL, string tileSessionId, string hexFillColor,
            string hexBorderColor, bool showFieldLabels, double zLevelToTurnOffLabels)
            : base(tileBaseURL, tileSessionId, TileStrategy.Boundary, TileInputType.GoogleTileImage)
        {
            showLabels = showFieldLabels;
            zoomLevelToTurnOffLabels = zLevelToTurnOffLabels;
            
            attributes = new Dictionary<string, string>();
            // Empty colours are left out so the tile server's defaults apply. A null colour throws
            // on Length.
            if (hexFillColor.Length > 0)
                attributes.Add("fc", hexFillColor);
            if (hexBorderColor.Length > 0)
                attributes.Add("oc", hexBorderColor);
            
            // l is show label
            string shouldLabelsBeShown = showLabels ? "true" : "false";
            // Labels are turned off when showLabels is false, or when the threshold lies strictly
            // between 1 and 18. Otherwise "true" is sent.
            if (showLabels && zoomLevelToTurnOffLabels > 1 && zoomLevelToTurnOffLabels < 18)
            {
                // since there could be more than one boundary on a given Google tile, we are going to turn off all 
                // labels when we're zoomed out enough to see many tiles.
                shouldLabelsBeShown = "false";
            }

            attributes.Add("l", shouldLabelsBeShown);
            // Attributes refers to the same dictionary as the public attributes field, so changes
            // made through either one are visible through both.
            Attributes = attributes;
        }
    }
}
