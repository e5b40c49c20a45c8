/*
 * Wraps a section device element. It builds a Section when width and center offset are known, then
 * creates a row unit for every child element of type Unit and passes that Section down, so row
 * units are placed relative to it. Engaged holds an on, off or unknown state, which IsEngaged
 * turns into a bool.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataSection : TaskDataOffset
    {
        public IsoDeviceElement DeviceElement { get; private set; }

        public IList<TaskDataRowUnit> RowUnits { get; private set; }

        public ISection Section { get; private set; }

        public bool? Engaged { get; set; }

        private TaskDataSection(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
            : base(isoDeviceElement, session)
        {
            this.DeviceElement = isoDeviceElement;
            if (this.CanBeSection())
            {
                Section section = new Section(isoDeviceElement.Id)
                {
                    Name = isoDeviceElement.Name,
                    Width = MaximumWidth.Value,
                    CenterOffset = CenterOffset.Value,
                    InLineOffset = InLineOffset ?? 0,
                    VerticalOffset = VerticalOffset ?? 0
                };
                this.Section = section;
            }

            this.RowUnits = new List<TaskDataRowUnit>();
            var rowElements = isoDeviceElement.Device.DeviceElements.Where(o =>
                o.Type == IsoDeviceElementType.Unit && o.ParentObjectId == isoDeviceElement.ObjectId);
            foreach (var rowElement in rowElements)
            {
                // When no Section was built, row units receive null and build no SubSection.
                TaskDataRowUnit rowUnit = TaskDataRowUnit.CreateRowUnit(rowElement, session, this.Section as Section);
                this.RowUnits.Add(rowUnit);
            }
        }

        public static TaskDataSection CreateSection(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
        {
            return new TaskDataSection(isoDeviceElement, session);
        }

        public bool IsEngaged(bool nullDefault = false)
        {
            // An unknown state returns nullDefault, which is false unless the caller passes true.
            if (this.Engaged == null)
            {
                return nullDefault;
            }

            return this.Engaged.Value;
        }
    }
}
