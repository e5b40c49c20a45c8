/*
 * Holds a dataset and a sample together as one pair.
 */
using CyleTo2;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    public class IXRAREXSample
    {
        public ICNHV2Dataset Dataset { get; set; }
        public ICNHV2DatasetSample Sample { get; set; }
    }
}
