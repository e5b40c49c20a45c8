/*
 * Wraps an ISO device as the top-level Device function, which has no parent and is built around
 * the device's root element. It also collects a TaskDataConnector for each connector element and
 * an offset for the root's navigation child. GetDeviceInlineOffset combines the connector offsets
 * with the root's own inline offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataDevice : TaskDataFunction
    {
        public IsoDevice Device { get; private set; }
        public IList<TaskDataConnector> Connectors { get; private set; }
        public TaskDataOffset Navigation { get; private set; }

        private TaskDataDevice(IsoDeviceElement isoDeviceElement, TaskDataLogSession session) : base(TaskDataFunctionType.Device, isoDeviceElement, session, null)
        {
            Device = isoDeviceElement.Device;

            // Connectors come from all elements of the device, not only from children of the root
            // element.
            Connectors = new List<TaskDataConnector>();
            foreach (var deviceElement in Device.DeviceElements.Where(o => o.Type == IsoDeviceElementType.Connector))
            {
                Connectors.Add(TaskDataConnector.CreateConnector(deviceElement, session));
            }

            var navigation = isoDeviceElement.GetChild(IsoDeviceElementType.Navigation);
            if (navigation != null)
            {
                Navigation = TaskDataOffset.CreateOffset(navigation, session);
            }
        }

        /// <summary>
        /// The root is the element numbered 0, or else the first Device-type element; with neither,
        /// null is returned and no function is built.
        /// </summary>
        public static TaskDataDevice CreateDevice(IsoDevice isoDevice, TaskDataLogSession session)
        {
            var isoDeviceElement = isoDevice.DeviceElements.FirstOrDefault(c => c.ElementNumber == 0);

            if (isoDeviceElement == null)
            {
                isoDeviceElement = isoDevice.DeviceElements.FirstOrDefault(c => c.Type == IsoDeviceElementType.Device);
            }

            if (isoDeviceElement == null)
            {
                return null;
            }

            return new TaskDataDevice(isoDeviceElement, session);
        }

        public static TaskDataDevice CreateDevice(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
        {
            return null;
        }

        /// <summary>
        /// Subtracts the largest positive connector inline offset from the device's own. Example:
        /// an own offset of 2.5 with connector offsets 0.5 and 1.2 gives 1.3. With no connectors,
        /// Max over the nullable values returns null and the offset is unchanged.
        /// </summary>
        public double GetDeviceInlineOffset()
        {
            var inlineOffset = GetInlineOffset();

            var connectorMaxInLineOffset = Connectors.Max(o => o.InLineOffset);
            if ((connectorMaxInLineOffset ?? 0) > 0)
            {
                inlineOffset -= connectorMaxInLineOffset.Value;
            }

            return inlineOffset;
        }

    }
}
