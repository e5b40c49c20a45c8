/*
 * Wraps a row-unit device element. When a parent Section is given and the unit has both width and
 * center offset, it builds a SubSection whose offsets are relative to that section; otherwise
 * SubSection stays null.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataRowUnit : TaskDataOffset
    {
        public ISection SubSection { get; private set; }

        private TaskDataRowUnit(IsoDeviceElement isoDeviceElement, TaskDataLogSession session, Section section)
            : base(isoDeviceElement, session)
        {
            if (section != null && this.CanBeSection())
            {
                var subSection = new SubSection(isoDeviceElement.Id)
                {
                    Name = isoDeviceElement.Name,
                    Section = section,
                    Width = MaximumWidth.Value,
                    CenterOffset = CenterOffset.Value - section.CenterOffset,
                    InLineOffset = InLineOffset != null ? InLineOffset.Value - section.InLineOffset : 0,
                    VerticalOffset = VerticalOffset != null ? VerticalOffset.Value - section.VerticalOffset : 0
                };
                this.SubSection = subSection;
            }
        }

        public static TaskDataRowUnit CreateRowUnit(IsoDeviceElement isoDeviceElement,
            TaskDataLogSession session, Section section)
        {
            return new TaskDataRowUnit(isoDeviceElement, session, section);
        }
    }
}
