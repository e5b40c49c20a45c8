/*
 * Clears every position-mask field to an empty string after base parsing when the repository
 * reports task controller version "1.6.9"; other versions keep the parsed values.
 */
using Brimeto.Ag.FarmModel.TaskData;

namespace Brimeto.Ag.FarmModel.TaskData.WELVEDEX
{
    internal class WelvedexIsoPositionMask : IsoPositionMask
    {
        protected override void ReadAttributes(System.Xml.Linq.XElement element)
        {
            base.ReadAttributes(element);
            // 1.6.9 had these attributes as "none", which we ignore.
            if (TaskDataHelper.IsoRepository.TaskControllerVersion == "1.6.9")
            {
                // Empty strings replace all nine attributes, whatever the base parsed.
                Latitude = "";
                Longitude = "";
                Altitude = "";
                Status = "";
                PDOP = "";
                HDOP = "";
                Satellites = "";
                UtcTime = "";
                UtcDate = "";
            }
        }
    }
}
