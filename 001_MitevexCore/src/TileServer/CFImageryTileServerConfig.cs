/*
 * Builds tile-server settings for the crop imagery of one imagery order. The constructor loads the
 * order by id, derives the strategy path segment from the crop imagery type, and fills an
 * attribute map that the base class serializes into the query string. The map holds the order's
 * OrderId and Id, its field and crop season ids, and a "t" entry for every imagery type except
 * color infrared. ResetAttributes later switches the strategy and the "t" entry on the same
 * instance. The thumbnail overload calls it first, so asking for a thumbnail also changes the URLs
 * produced afterwards.
 */
using Mitevex.Core.ViewModel;
using System.Collections.Generic;

namespace Mitevex.Core.TileServer
{
	public class CFImageryTileServerConfig : CFTileServerConfig
	{
		private const string CacheFolderForCropImagery = "cropimagery";

		public Dictionary<string,string> attributes;

        /// <summary>
        /// The strategy is computed statically before the order is loaded, and the input type is
        /// fixed to the map tile image.
        /// </summary>
        public CFImageryTileServerConfig(string tileBaseURL, string tileSessionId, int imageryOrderId, CropImageryType cropImageryType, ImageryType imageryType) : 
			base(tileBaseURL, tileSessionId, GetImageryStrategy (cropImageryType), TileInputType.GoogleTileImage)
		{
			var imaginarotder = new Mitevex.Core.ViewModel.FieldImageryOrderViewModel();
			imaginarotder.Get(imageryOrderId);
			attributes = new Dictionary<string, string>();
			attributes.Add("id",imaginarotder.OrderId.ToString());
			attributes.Add ("it", imaginarotder.Id.ToString ());
			// Color infrared gets no "t" entry; Clustered maps to "per" and every other type to
			// "abs".
			if (imageryType != ImageryType.ColorInfrared)
			{
			    string iType = "abs";
                if (imageryType == ImageryType.Clustered)
                    iType = "per";
                attributes.Add("t",iType);
			}
            attributes.Add ("f", imaginarotder.FieldId.ToString ());
            attributes.Add ("cs", imaginarotder.CropSeasonId.ToString ());
			// The field and the property now reference one dictionary, so later edits through
			// Attributes are visible through either.
			this.Attributes = attributes;
		}

        /// <summary>
        /// Falls through four independent checks; a type matching none of them yields an empty
        /// string, which gives a query path such as "/google.png".
        /// </summary>
        private static string GetImageryStrategy(CropImageryType type)
        {
            var returnString = "";
            if (type == CropImageryType.Chlorophyll)
            {
                returnString = TileStrategy.CropImageryChlorophyll;
            }
            if (type == CropImageryType.PPVI)                                           returnString = TileStrategy.CropImageryPPVI;
            if (type == CropImageryType.NDVI)                                           returnString = TileStrategy.CropImageryNDVI;
            if (type == CropImageryType.CIR)                                            returnString = TileStrategy.CropImageryCIR;
            return returnString;
        }

        public void ResetAttributes(CropImageryTypeEventArgs ciTypeArgs)
        {
            Strategy = GetImageryStrategy(ciTypeArgs.CIType);
            // Removing first stops Add from throwing on a duplicate key when the type changes;
            // removing a key that is absent is harmless.
            Attributes.Remove ("t");
            if (ciTypeArgs.IType != ImageryType.ColorInfrared)
            {
                string iType = "abs";
                if (ciTypeArgs.IType == ImageryType.Clustered)
                    iType = "per";
                Attributes.Add("t",iType);
            }
        }

        /// <summary>
        /// This overload changes the instance's strategy and attributes, not only the returned URL.
        /// </summary>
        public string ThumbNailImageUrl(uint width, CropImageryTypeEventArgs ciTypeArgs)
        {
            ResetAttributes(ciTypeArgs);
            return ThumbNailImageUrl(width);
        }
        public class TileStrategy
        {
            public static string CropImageryChlorophyll = "chlorophyll";
            public static string CropImageryNDVI = "ndvi";
            public static string CropImageryPPVI = "vigor";
            public static string CropImageryCIR = "cir";
        }
    }
}
