// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the kinds of data a driver reads
using System;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// The kinds of data a driver reads.
    /// </summary>
    [Flags]
    public enum FODM_DataFilters
    {
        FODM_DATAFILTER_TASKDATA = 0x0001,
        FODM_DATAFILTER_XML = 0x0002,
    }
}
