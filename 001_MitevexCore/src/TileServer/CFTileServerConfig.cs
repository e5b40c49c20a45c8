/*
 * Holds the parts of a tile-server request (strategy, input type and a key/value attribute map)
 * and assembles them into tile, thumbnail and legend URLs. AttributeQueryString starts with the
 * {location} placeholder and appends the attributes. Each URL method then replaces that
 * placeholder with its own parameters: x/y/z for tiles, s for thumbnails, and wh/m/v for legends.
 * The non-tile methods also swap the input type segment. Every URL uses the host returned by
 * TileServerBaseURL from app settings.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using ModernHttpClient;

namespace Mitevex.Core.TileServer
{
    public class CFTileServerConfig
    {
        private String sessionToken;
        public string Strategy { get; set; }
        public string InputType { get; set; }
        public Dictionary<string, string> Attributes { get; set; }

        public string BaseURL
        {
            get { return baseURL; }
            set
            {
                // A null or empty value falls back to the app-settings tile URL.
                if (value != null && value.Length > 0)
                    baseURL = value;
                else
                    baseURL = TileServerBaseURL;
            }
        }

        public virtual string SessionToken
        {
            get { return sessionToken; }
            set { sessionToken = value; }
        }

        public virtual string TileServerBaseURL { get { return SysAppSettings.GetSettings().CFTileUrl; } }

        public virtual string AttributeQueryString
        {
            get
            {
                // Rebuilt on each read, so it reflects the current Attributes. Example: {id:5,
                // f:9} gives "{location}&a=id:5,f:9".
                attributeQueryString = TileServerLocationPlaceHolder;
                if (Attributes == null || Attributes.Count==0)
                    return attributeQueryString;
                var attributes = "&a=";
                foreach (KeyValuePair<string,string> attr in Attributes)
                {
                    attributes += string.Format ("{0}:{1},", attr.Key,attr.Value);
                }
                // Drops the trailing comma left by the loop.
                attributes = attributes.TrimEnd(',');
                attributeQueryString += attributes;
                return attributeQueryString;
            }
        }

        public virtual string QueryPath
        {
            get{ return string.Format("{0}/{1}", Strategy, InputType); }
        }

        public virtual string TileUrl
        {
            get { return string.Format("{0}/{1}?{2}", TileServerBaseURL, QueryPath, AttributeQueryString);}
        }

        private string attributeQueryString;

        private string baseURL;
        public const string TileServerLocationPlaceHolder = "{location}";

        public CFTileServerConfig(string  tileBaseURL, string tileSessionId, string tileStrategy, string tileInputType)
        {
            BaseURL = tileBaseURL;
            sessionToken = tileSessionId;
            Strategy = tileStrategy;
            InputType = tileInputType;
        }

        public virtual string GetTileServerURL (int X, int Y, int Z)
        {
            // Example: strategy ndvi with (3,4,5) gives
            // "<host>/ndvi/google.png?x=3&y=4&z=5&a=...".
            return TileUrl.Replace (TileServerLocationPlaceHolder, string.Format ("x={0}&y={1}&z={2}", X, Y, Z));
        }

        public string ThumbNailImageUrl (uint width)
		    {
			    var attrs = AttributeQueryString.Replace (TileServerLocationPlaceHolder, string.Format ("s={0}", width));
                var url =  string.Format ("{0}/{1}?{2}", TileServerBaseURL, QueryPath, attrs);
                // String.Replace swaps every occurrence of the input type text, turning google.png
                // into thumbnail.png.
                return url.Replace(InputType, TileInputType.ThumbnailImage);
		    }

        public string LegendUrlForImagery (uint width, bool isLegendVertical, bool isUnitMetric)
        {
            var widthAttr = string.Format ("wh={0}&m={1}&v={2}", width, isUnitMetric ? "true" : "false", isLegendVertical ? "true" : "false");
            var attrs = AttributeQueryString.Replace (TileServerLocationPlaceHolder, widthAttr);
            var url =  string.Format ("{0}/{1}?{2}", TileServerBaseURL, QueryPath, attrs);
            return url.Replace(InputType, TileInputType.LegendImage);
        }

        public string LegendUrlForFleetHistory (uint width, bool isLegendVertical, bool isUnitMetric)
        {
            // Identical to the imagery legend except for the extra tc and tb values, which are
            // fixed to Black and Transparent.
            var widthAttr = string.Format ("wh={0}&m={1}&v={2}&tc=Black&tb=Transparent", width, isUnitMetric ? "true" : "false", isLegendVertical ? "true" : "false");
            var attrs = AttributeQueryString.Replace (TileServerLocationPlaceHolder, widthAttr);
            var url = string.Format ("{0}/{1}?{2}", TileServerBaseURL, QueryPath, attrs);
            return url.Replace (InputType, TileInputType.LegendImage);
        }

        /// <summary>
        /// File-name path segments; the derived configs pass GoogleTileImage, and the URL methods
        /// substitute the other two.
        /// </summary>
        public static class TileInputType
        {
            public static string GoogleTileImage = "google.png";
            public static string ThumbnailImage ="thumbnail.png";
            public static string LegendImage = "legend.png";
        }
    }
}
