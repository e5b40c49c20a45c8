/*
 * Builds a marker from an ISO comment allocation, taking its key and name from a coded comment or
 * list value in the shared repository, or falling back to free user text. Create returns null in
 * three cases: the allocation is not Effective, the comment id, list value id and user text are
 * all empty, or the resolved key or name is empty. Start, stop and optional position come from the
 * allocation. Only Processed can be changed after creation.
 */
using System;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataMarker
    {
        public string Key { get; private set; }

        public string Name { get; private set; }

        public DateTime StartUTC { get; private set; }

        public DateTime StopUTC { get; private set; }

        public TaskDataLogPosition Position { get; private set; }

        public bool Processed { get; set; }

        /// <summary>
        /// Private, so markers only come from Create.
        /// </summary>
        private TaskDataMarker()
        { }

        public static TaskDataMarker Create(IsoCommentAllocation isoCAN)
        {
            TaskDataMarker marker = null;
            if (isoCAN != null && isoCAN.Allocation != null &&
                        isoCAN.Allocation.Type == IsoAllocationStampType.Effective)
            {
                if (!string.IsNullOrEmpty(isoCAN.CommentId)
                    || !string.IsNullOrEmpty(isoCAN.CommentListValueId)
                    || !string.IsNullOrEmpty(isoCAN.UserText))
                {
                    IsoCodedComment isoComment = null;
                    IsoCodedCommentListValue isoCommentValue = null;

                    // The comment is looked up even when CommentId is empty; it is found only if
                    // some comment's Id equals that value.
                    isoComment = TaskDataHelper.IsoRepository.Comments.FirstOrDefault(o => o.Id == isoCAN.CommentId);
                    if (!string.IsNullOrEmpty(isoCAN.CommentListValueId))
                    {
                        if (isoComment != null)
                        {
                            isoCommentValue = isoComment.Values.FirstOrDefault(o => o.Id == isoCAN.CommentListValueId);
                        }

                        // If the list value is not under the referenced comment, every comment is
                        // searched. The one holding the value then becomes the comment used for
                        // the name.
                        if (isoCommentValue == null)
                        {
                            foreach (var c in TaskDataHelper.IsoRepository.Comments)
                            {
                                isoCommentValue = c.Values.FirstOrDefault(o => o.Id == isoCAN.CommentListValueId);
                                if (isoCommentValue != null)
                                {
                                    isoComment = c;
                                    break;
                                }
                            }
                        }
                    }

                    string markerKey = null;
                    string markerName = null;
                    // Priority: list value first (key is the value id, name is "Comment: Value" or
                    // just the value name), then comment, then user text.
                    if (isoCommentValue != null)
                    {
                        markerKey = isoCommentValue.Id;
                        markerName = (isoComment != null) ? isoComment.Name + ": " + isoCommentValue.Name : isoCommentValue.Name;
                    }
                    else if (isoComment != null)
                    {
                        markerKey = isoComment.Id;
                        markerName = isoComment.Name;
                    }
                    else
                    {
                        markerKey = isoCAN.UserText;
                        markerName = isoCAN.UserText;
                    }

                    if (!string.IsNullOrEmpty(markerKey) && !string.IsNullOrEmpty(markerName))
                    {
                        marker = new TaskDataMarker
                        {
                            Key = markerKey,
                            Name = markerName,
                            StartUTC = isoCAN.Allocation.StartUTC,
                            StopUTC = isoCAN.Allocation.StopUTC
                        };

                        // For a non-continuous comment with an open-ended stop (MaxValue), the
                        // stop is set to the start, marking a single instant.
                        if (isoComment != null && isoComment.Scope != IsoCodedCommentScopeType.Continuous &&
                            marker.StopUTC == DateTime.MaxValue)
                        {
                            marker.StopUTC = marker.StartUTC;
                        }

                        if (isoCAN.Allocation.Position != null)
                        {
                            marker.Position = new TaskDataLogPosition(isoCAN.Allocation.Position);
                        }
                    }
                }
            }

            return marker;
        }
    }
}
