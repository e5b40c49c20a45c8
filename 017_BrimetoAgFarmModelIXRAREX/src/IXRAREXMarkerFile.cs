/*
 * Adapts the shared task-file import to scouting tasks: it reports the Scouting type, names both
 * task and session by the start date, keeps only scout-point datasets, and hands each sample
 * grouping to ImportMarkers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleTo2;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    internal class IXRAREXMarkerFile : IXRAREXTaskFile
    {
        public IXRAREXMarkerFile(IXRAREXCard card, ICNHV2Farm farm, ICNHV2Field field, ICNHV2Task task)
            : base(card,farm, field, task)
        {
            Key = "mark:" + task.SUID;
        }

        protected override string GetType(ICNHV2Task task) => "Scouting";

        protected override string GetTaskKey() => $"mark:{_task.OperationName}{_task.OperationInstance}{_fieldSUID}{_crop.Name}";

        /// <summary>
        /// The "d" format gives the short date of the current culture, so task and session names
        /// depend on locale.
        /// </summary>
        protected override string GetTaskName() => _task.TaskStartTime.ToString("d");

        protected override TaskType GetTaskType() => TaskType.Scouting;

        protected override string GetSessionName() => GetTaskName();

        protected override void ImportSession(Session session) => ReadSession(session,null);


        protected override IEnumerable<ICNHV2Dataset> GetDatasets() => 
            _task.DatasetCollection.Cast<ICNHV2Dataset>().Where(o => o.Type == CNHV2DatasetType.DatasetTypeScoutPoint);

        /// <summary>
        /// Returning true for any grouping means no marker point is passed over.
        /// </summary>
        internal override bool PointEngaged(IGrouping<uint, IXRAREXSample> sampleGrouping) => true;

        protected override void ReadDatasets(SampleBuilder sample, IGrouping<uint, IXRAREXSample> grp) => ImportMarkers(sample,grp);
    }
}
