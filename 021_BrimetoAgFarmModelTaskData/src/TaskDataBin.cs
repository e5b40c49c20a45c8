/*
 * A Bin function is a TaskDataFunction of type Bin built from a device element, log session and
 * parent function. It is created only through CreateBin, since the constructor is private.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataBin : TaskDataFunction
    {
        private TaskDataBin(IsoDeviceElement isoDeviceElement, TaskDataLogSession session, TaskDataFunction parent) : base(TaskDataFunctionType.Bin, isoDeviceElement, session, parent)
        {

        }

        internal static TaskDataBin CreateBin(IsoDeviceElement isoDeviceElement, TaskDataLogSession session, TaskDataFunction parent)
        {
            return new TaskDataBin(isoDeviceElement, session, parent);
        }
    }
}
