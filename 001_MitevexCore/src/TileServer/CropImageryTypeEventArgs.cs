/*
 * Carries the imagery type and crop imagery type chosen for display, plus a label. The
 * two-argument constructor builds the label from the static lookups, while the three-argument one
 * takes it as given.
 */
using System;


namespace Mitevex.Core.TileServer
{
    public class CropImageryTypeEventArgs : EventArgs
    {
        public ImageryType IType;
        public CropImageryType CIType;
        public string CIDisplayName;

        public CropImageryTypeEventArgs(ImageryType iType, CropImageryType ciType)
        {
            IType = iType;
            CIType = ciType;

            // The label is the index name followed by the imagery name in parentheses, e.g. NDVI
            // with ColorInfrared gives "NDVI Index (Color Infrared)".
            CIDisplayName = string.Format("{0} ({1})", GetStringForCIType(ciType), GetStringForIType(iType));
        }

        public CropImageryTypeEventArgs(ImageryType iType, CropImageryType ciType, string name)
        {
            IType = iType;
            CIType = ciType;
            CIDisplayName = name;
        }

        public static string GetStringForIType(ImageryType iType)
        {
            // Values with no case below stay empty, e.g. an unlisted imagery type makes the label
            // end in " ()".
            string toReturn = "";
            switch (iType)
            {
                case ImageryType.Natural:
                    toReturn = "Natural";
                    break;
                case ImageryType.Clustered:
                    toReturn = "Clustered";
                    break;
                case ImageryType.ColorInfrared:
                    toReturn = "Color Infrared";
                    break;
            }
            return toReturn;
        }

        public static string GetStringForCIType(CropImageryType ciType)
        {
            // Unlisted crop imagery types also yield an empty string, leaving the label starting
            // with a space before the parenthesis.
            string toReturn = "";
            switch (ciType)
            {
                case CropImageryType.PPVI:
                    toReturn = "Vegetation Index";
                    break;
                case CropImageryType.Chlorophyll:  
                    toReturn = "Chlorophyll Index";
                    break;
                case CropImageryType.NDVI:  
                    toReturn = "NDVI Index";
                    break;
                case CropImageryType.CIR:  
                    toReturn = "CIR Index";
                    break;
            }
            return toReturn;
        }
    }
}
