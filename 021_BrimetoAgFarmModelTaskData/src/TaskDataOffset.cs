/*
 * Collects a device element's width and X/Y/Z offsets. Each comes first from the element's own
 * properties and, if absent, from the maximum value the session logged for that element. Width
 * tries MaximumWidth, then Width, in the properties before trying the same pair in the session.
 * Sections and row units derive from this class and build on its four nullable values.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataOffset
    {
        public double? MaximumWidth { get; private set; }

        public double? CenterOffset { get; private set; }

        public double? InLineOffset { get; private set; }

        public double? VerticalOffset { get; private set; }

        protected TaskDataOffset(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
        {
            MaximumWidth = isoDeviceElement.GetPropertyValue(EntityType.MaximumWidth);
            MaximumWidth = MaximumWidth ?? isoDeviceElement.GetPropertyValue(EntityType.Width);
            if (MaximumWidth == null)
            {
                MaximumWidth = session.GetMaximumValue(isoDeviceElement, EntityType.MaximumWidth);
                MaximumWidth = MaximumWidth ?? session.GetMaximumValue(isoDeviceElement, EntityType.Width);
            }

            // OffsetX feeds InLineOffset, OffsetY feeds CenterOffset and OffsetZ feeds
            // VerticalOffset. Any of them may stay null.
            InLineOffset = isoDeviceElement.GetPropertyValue(EntityType.OffsetX);
            if (InLineOffset == null)
            {
                InLineOffset = session.GetMaximumValue(isoDeviceElement, EntityType.OffsetX);
            }

            CenterOffset = isoDeviceElement.GetPropertyValue(EntityType.OffsetY);
            if (CenterOffset == null)
            {
                CenterOffset = session.GetMaximumValue(isoDeviceElement, EntityType.OffsetY);
            }

            VerticalOffset = isoDeviceElement.GetPropertyValue(EntityType.OffsetZ);
            if (VerticalOffset == null)
            {
                VerticalOffset = session.GetMaximumValue(isoDeviceElement, EntityType.OffsetZ);
            }
        }

        public static TaskDataOffset CreateOffset(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
        {
            return new TaskDataOffset(isoDeviceElement, session);
        }
    }
}
