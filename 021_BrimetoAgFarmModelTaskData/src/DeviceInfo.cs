/*
 * Groups a device's group, class, manufacturer code and instance number into one settable record.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    class DeviceInfo
    {
        public IsoDeviceGroup DeviceGroup { get; set; }
        public IsoDeviceClass DeviceClass { get; set; }
        public IsoDeviceManufacturerCode DeviceManufacturerCode { get; set; }
        public long DeviceInstance { get; set; }
    }
}
