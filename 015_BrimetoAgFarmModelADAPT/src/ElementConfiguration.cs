/*
 * A subclass of the ADAPT DeviceElementConfiguration that adds no members.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    public class ElementConfiguration : DeviceElementConfiguration
    {
    }
}
