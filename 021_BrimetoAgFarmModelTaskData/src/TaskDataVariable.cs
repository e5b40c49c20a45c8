/*
 * Holds an IsoDeviceElement and an IsoDeviceProcessData together; both are set only by the
 * constructor and cannot be reassigned afterwards.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataVariable
    {
        public TaskDataVariable(IsoDeviceElement deviceElement, IsoDeviceProcessData deviceProcessData)
        {
            this.DeviceElement = deviceElement;
            this.DeviceProcessData = deviceProcessData;
        }

        public IsoDeviceElement DeviceElement { get; private set; }
        
        public IsoDeviceProcessData DeviceProcessData { get; private set; }
    }
}
