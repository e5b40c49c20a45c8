/*
 * A connector is a TaskDataOffset that also keeps the device element it was built from.
 * CreateConnector builds the plain type, and the protected constructor lets subclasses extend it.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataConnector : TaskDataOffset
    {
        public IsoDeviceElement DeviceElement { get; private set; }

        protected TaskDataConnector(IsoDeviceElement isoDeviceElement, TaskDataLogSession session) : base(isoDeviceElement, session)
        {
            DeviceElement = isoDeviceElement;
        }

        public static TaskDataConnector CreateConnector(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
        {
            return new TaskDataConnector(isoDeviceElement, session);
        }

    }
}
