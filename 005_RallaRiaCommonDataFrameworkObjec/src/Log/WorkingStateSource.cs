/*
 * Lists the inputs that can signal working state; members count from 0 in declared order, so
 * Undefined is the value of an unset field and inserting a member renumbers every later one.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// What told the display the machine was working.
    /// </summary>
    public enum WorkingStateSource
    {
        Undefined,
        Manual,
        Automatic,
        Scv1,
        Scv2,
        Scv3,
        Scv4,
        Scv5,
        Scv6,
        Scv7,
        Scv8,
        Scv9,
        Scv10,
        Scv11,
        Scv12,
        Scv13,
        Scv14,
        Scv15,
        Scv16,
        RearPto,
        FrontPto,
        Implement,
        RearThreePtHitch,
        FrontThreePtHitch,
        Accudepth
    }
}
