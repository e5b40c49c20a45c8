/*
 * Builds a component's width and offset setup from a device element, taking each value from the
 * element's own properties first and falling back to the maximum value the log session holds for
 * that element and entity type. Create builds and fills a setup in one step. UpdateFrom overlays a
 * later setup onto an existing one. ComponentSetupComparer compares the four nullable values, so
 * setups can be used as keys in hashed collections.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    using System.Collections.Generic;
    internal class TaskDataComponentSetup
    {
        /// <summary>
        /// Any property can still be null after loading if neither the element nor the session
        /// supplies a value for it.
        /// </summary>
        public static TaskDataComponentSetup Create(Brimeto.Ag.FarmModel.TaskData.IsoDeviceElement isoDeviceElement, Brimeto.Ag.FarmModel.TaskData.TaskDataLogSession session)
        {
            TaskDataComponentSetup setup1 = new TaskDataComponentSetup();
            setup1.LoadProperties(isoDeviceElement, session);
            return setup1;
        }

        /// <summary>
        /// The first non-null value wins, and later sources are not queried once one is found.
        /// </summary>
        private void LoadProperties(Brimeto.Ag.FarmModel.TaskData.IsoDeviceElement isoDeviceElement, Brimeto.Ag.FarmModel.TaskData.TaskDataLogSession session)
        {
            // Width has a four-step chain: the element's MaximumWidth, then its Width, then the
            // session maximum for MaximumWidth, then the session maximum for Width; for example,
            // an element with no MaximumWidth but Width 12 gets 12 and the session is never asked.
            this.MaximumWidth = isoDeviceElement.GetPropertyValue(Brimeto.Ag.FarmModel.TaskData.EntityType.MaximumWidth);
            if (this.MaximumWidth == null)
            {
                this.MaximumWidth = isoDeviceElement.GetPropertyValue(Brimeto.Ag.FarmModel.TaskData.EntityType.Width);
            }
            if (this.MaximumWidth == null)
            {
                this.MaximumWidth = session.GetMaximumValue(isoDeviceElement, Brimeto.Ag.FarmModel.TaskData.EntityType.MaximumWidth);
                if (this.MaximumWidth == null)
                {
                    this.MaximumWidth = session.GetMaximumValue(isoDeviceElement, Brimeto.Ag.FarmModel.TaskData.EntityType.Width);
                }
            }
            // OffsetX, OffsetY and OffsetZ feed InLineOffset, CenterOffset and VerticalOffset, and
            // each offset has only a two-step fallback.
            this.InLineOffset = isoDeviceElement.GetPropertyValue(Brimeto.Ag.FarmModel.TaskData.EntityType.OffsetX);
            if (this.InLineOffset == null)
            {
                this.InLineOffset = session.GetMaximumValue(isoDeviceElement, Brimeto.Ag.FarmModel.TaskData.EntityType.OffsetX);
            }
            this.CenterOffset = isoDeviceElement.GetPropertyValue(Brimeto.Ag.FarmModel.TaskData.EntityType.OffsetY);
            if (this.CenterOffset == null)
            {
                this.CenterOffset = session.GetMaximumValue(isoDeviceElement, Brimeto.Ag.FarmModel.TaskData.EntityType.OffsetY);
            }
            this.VerticalOffset = isoDeviceElement.GetPropertyValue(Brimeto.Ag.FarmModel.TaskData.EntityType.OffsetZ);
            if (this.VerticalOffset == null)
            {
                this.VerticalOffset = session.GetMaximumValue(isoDeviceElement, Brimeto.Ag.FarmModel.TaskData.EntityType.OffsetZ);
            }
        }

        /// <summary>
        /// Only non-null values from updateSetup replace current ones, so a null in the update
        /// keeps the existing value and an update can never clear a value back to null.
        /// </summary>
        internal void UpdateFrom(TaskDataComponentSetup updateSetup)
        {
            if (updateSetup.MaximumWidth != null)
            {
                this.MaximumWidth = updateSetup.MaximumWidth;
            }
            if (updateSetup.InLineOffset != null)
            {
                this.InLineOffset = updateSetup.InLineOffset;
            }
            if (updateSetup.VerticalOffset != null)
            {
                this.VerticalOffset = updateSetup.VerticalOffset;
            }
            if (updateSetup.CenterOffset != null)
            {
                this.CenterOffset = updateSetup.CenterOffset;
            }
        }

        /// <summary>
        /// The private setters mean these values change only through LoadProperties and UpdateFrom.
        /// </summary>
        public double? MaximumWidth { get; private set; }

        public double? CenterOffset { get; private set; }

        public double? InLineOffset { get; private set; }

        public double? VerticalOffset { get; private set; }
    }

    internal class ComponentSetupComparer : IEqualityComparer<TaskDataComponentSetup>
    {
        public bool Equals(TaskDataComponentSetup x, TaskDataComponentSetup y)
        {
            // The lifted == on double? treats two nulls as equal and a null and a number as
            // unequal, and it compares numbers exactly, so 1.0 and 1.0000001 count as different
            // setups.
            return (x.CenterOffset == y.CenterOffset) && 
                (x.InLineOffset == y.InLineOffset) && 
                (x.MaximumWidth == y.MaximumWidth) && 
                (x.VerticalOffset == y.VerticalOffset);
        }

        public int GetHashCode(TaskDataComponentSetup obj)
        {
            var hash = 17;
            if (obj.MaximumWidth != null)
            {
                hash = (hash * 13) + obj.CenterOffset.GetHashCode();
            }
            if (obj.CenterOffset != null)
            {
                hash = (hash * 17) + obj.InLineOffset.GetHashCode();
            }
            if (obj.InLineOffset != null)
            {
                hash = (hash * 19) + obj.MaximumWidth.GetHashCode();
            }
            if (obj.VerticalOffset != null)
            {
                hash = (hash * 23) + obj.VerticalOffset.GetHashCode();
            }
            return hash;
        }
    }
}
