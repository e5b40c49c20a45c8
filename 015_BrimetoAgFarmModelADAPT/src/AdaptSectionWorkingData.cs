/*
 * Pairs a section configuration with its working data, along with two long values named Depth and
 * Order.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    class AdaptSectionWorkingData
    {
        public long Depth { get; set; }

        public long Order { get; set; }

        public SectionConfiguration SectionConfig { get; set; }

        public WorkingData WorkingData { get; set; }
        
    }
}
