/*
 * Maps the protobuf source type, which may be absent, onto the common data framework's SourceType.
 * Each of the five named members goes to a fixed counterpart that does not always share its name;
 * for example, ST_GSix maps to Logging.
 */
using ESourceType = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ESourceType;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions
{
    public static class SourceTypeExtensions
    {
        public static ObjectModel.Log.SourceType ToCdf(this ESourceType? value)
        {
            // An absent value yields VirtualTerminalAssistance instead of throwing.
            if (value == null)
            {
                return ObjectModel.Log.SourceType.VirtualTerminalAssistance;
            }

            switch (value)
            {
                case ESourceType.ST_2630:
                    return ObjectModel.Log.SourceType.Command;

                case ESourceType.ST_GSix:
                    return ObjectModel.Log.SourceType.Logging;

                case ESourceType.ST_BlackBox:
                    return ObjectModel.Log.SourceType.BlackBox;

                case ESourceType.ST_PRISAVIO:
                    return ObjectModel.Log.SourceType.ManualDataEntry;

                case ESourceType.ST_ApexLegacy:
                    return ObjectModel.Log.SourceType.ApexLegacy;

                // Any value outside the five listed members throws NotSupportedException.
                default:
                    throw new System.NotSupportedException();
            }
        }

    }

    
}
