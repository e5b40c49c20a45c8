/*
 * Converts the protobuf frame type, which may be absent, into the common data framework's
 * FrameType by matching the three known members one to one.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using FrameType = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.EFrameType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions
{
    public static class FrameTypeExtensions
    {
        public static ObjectModel.Log.FrameType ToCdf(this FrameType? frameType)
        {
            // A missing value is treated the same as an explicit FT_UNDEFINED rather than as an
            // error.
            if (frameType == null)
            {
                return ObjectModel.Log.FrameType.FT_UNDEFINED;
            }

            switch (frameType)
            {
                case FrameType.FT_UNDEFINED:
                    return ObjectModel.Log.FrameType.FT_UNDEFINED;
                case FrameType.FT_MACHINE:
                    return ObjectModel.Log.FrameType.FT_MACHINE;
                case FrameType.FT_IMPLEMENT:
                    return ObjectModel.Log.FrameType.FT_IMPLEMENT;
            }

            // Any value other than the three listed members, such as a numeric value the enum does
            // not name, ends here.
            throw new System.ArgumentOutOfRangeException("frameType");
        }
    }
}
