/*
 * Translates the protobuf working state source enum into the framework's WorkingStateSource, one
 * case per member. A missing value and WSS_UNKNOWN both become Undefined. The numbered SCV members
 * map to the Scv member with the same number. PTO, implement switch, hitch and Accudepth sources
 * map to their named counterparts.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions
{
    public static class WorkingStateSourceExtensions
    {
        public static WorkingStateSource ToCdf(this EWorkingStateSource? workingStateSource)
        {
            if (!workingStateSource.HasValue)
            {
                // Null is treated the same as WSS_UNKNOWN, so callers never need to check for a
                // value first.
                return WorkingStateSource.Undefined;
            }

            switch (workingStateSource)
            {
                case EWorkingStateSource.WSS_UNKNOWN:
                    return WorkingStateSource.Undefined;
                case EWorkingStateSource.WSS_MANUAL:
                    return WorkingStateSource.Manual;
                case EWorkingStateSource.WSS_AUTO:
                    return WorkingStateSource.Automatic;
                // The numbered sources keep their number: for example, WSS_SCV3 becomes Scv3 and
                // WSS_SCV16 becomes Scv16.
                case EWorkingStateSource.WSS_SCV1:
                    return WorkingStateSource.Scv1;
                case EWorkingStateSource.WSS_SCV2:
                    return WorkingStateSource.Scv2;
                case EWorkingStateSource.WSS_SCV3:
                    return WorkingStateSource.Scv3;
                case EWorkingStateSource.WSS_SCV4:
                    return WorkingStateSource.Scv4;
                case EWorkingStateSource.WSS_SCV5:
                    return WorkingStateSource.Scv5;
                case EWorkingStateSource.WSS_SCV6:
                    return WorkingStateSource.Scv6;
                case EWorkingStateSource.WSS_SCV7:
                    return WorkingStateSource.Scv7;
                case EWorkingStateSource.WSS_SCV8:
                    return WorkingStateSource.Scv8;
                case EWorkingStateSource.WSS_SCV9:
                    return WorkingStateSource.Scv9;
                case EWorkingStateSource.WSS_SCV10:
                    return WorkingStateSource.Scv10;
                case EWorkingStateSource.WSS_SCV11:
                    return WorkingStateSource.Scv11;
                case EWorkingStateSource.WSS_SCV12:
                    return WorkingStateSource.Scv12;
                case EWorkingStateSource.WSS_SCV13:
                    return WorkingStateSource.Scv13;
                case EWorkingStateSource.WSS_SCV14:
                    return WorkingStateSource.Scv14;
                case EWorkingStateSource.WSS_SCV15:
                    return WorkingStateSource.Scv15;
                case EWorkingStateSource.WSS_SCV16:
                    return WorkingStateSource.Scv16;
                // PTO and three-point hitch sources keep their front or rear side in the target
                // member, so WSS_FRONT_PTO becomes FrontPto and WSS_REAR_3PT_HITCH becomes
                // RearThreePtHitch.
                case EWorkingStateSource.WSS_REAR_PTO:
                    return WorkingStateSource.RearPto;
                case EWorkingStateSource.WSS_FRONT_PTO:
                    return WorkingStateSource.FrontPto;
                case EWorkingStateSource.WSS_IMP_SWITCH:
                    // The implement switch source maps to the member named Implement.
                    return WorkingStateSource.Implement;
                case EWorkingStateSource.WSS_REAR_3PT_HITCH:
                    return WorkingStateSource.RearThreePtHitch;
                case EWorkingStateSource.WSS_FRONT_3PT_HITCH:
                    return WorkingStateSource.FrontThreePtHitch;
                case EWorkingStateSource.WSS_ACCUDEPTH:
                    return WorkingStateSource.Accudepth;
                // Any value without a case here, such as an integer cast into the enum that names
                // no listed member, throws NotSupportedException instead of becoming Undefined. A
                // new member added to the protobuf enum therefore needs its own case, or
                // converting it will throw.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
