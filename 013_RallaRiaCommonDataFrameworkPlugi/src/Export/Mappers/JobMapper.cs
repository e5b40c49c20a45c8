/*
 * Converts a list of object-model jobs into CardModel jobs. IUniqueEntityMapper creates each
 * target job with its identity fields. Injected mappers then fill in its notes, non-log times,
 * field definitions and task, while status, planned date and sequence are converted or copied
 * here. The task goes through ITaskMapper twice: once as a JobTask and once for its RelatedTask as
 * a plain Task.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using JobStatus = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.JobStatus;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class JobMapper : IJobMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IJobNoteMapper _jobNoteMapper;
        private readonly INonLogTimeMapper _nonLogTimeMapper;
        private readonly ITaskMapper _taskMapper;
        private readonly IFieldDefinitionMapper _fieldDefinitionMapper;

        /// <summary>
        /// Default construction builds one new instance of each collaborator mapper.
        /// </summary>
        public JobMapper()
            : this(new UniqueEntityMapper(), new JobNoteMapper(), new NonLogTimeMapper(), new TaskMapper(), new FieldDefinitionMapper())
        {
        }

        public JobMapper(IUniqueEntityMapper uniqueEntityMapper, IJobNoteMapper jobNoteMapper, INonLogTimeMapper nonLogTimeMapper, ITaskMapper taskMapper,
            IFieldDefinitionMapper fieldDefinitionMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _jobNoteMapper = jobNoteMapper;
            _nonLogTimeMapper = nonLogTimeMapper;
            _taskMapper = taskMapper;
            _fieldDefinitionMapper = fieldDefinitionMapper;
        }

        /// <summary>
        /// A null list becomes an empty list rather than null, and ToList runs the conversion
        /// immediately.
        /// </summary>
        public List<CardModel.Models.Job> Map(List<global::RallaRia.CommonDataFramework.ObjectModel.Setup.Job> jobs)
        {
            if (jobs == null)
            {
                return new List<CardModel.Models.Job>();
            }

            return jobs.Select(Map).ToList();
        }

        /// <summary>
        /// Individual jobs are not null-checked, and job is dereferenced directly, so every element
        /// must be non-null.
        /// </summary>
        private CardModel.Models.Job Map(global::RallaRia.CommonDataFramework.ObjectModel.Setup.Job job)
        {
            // The unique-entity mapper creates the target object, so it must run before any
            // property below is assigned.
            var mappedJob = _uniqueEntityMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.Job, CardModel.Models.Job>(job);
            mappedJob.JobNotes = _jobNoteMapper.Map(job.JobNotes);
            mappedJob.NonLogTimes = _nonLogTimeMapper.Map(job.NonLogTimes);
            mappedJob.JobTask = MapJobTask(job.JobTask);
            mappedJob.FieldDefinitions = _fieldDefinitionMapper.Map(job.FieldDefinitions);
            mappedJob.JobStatus = MapJobStatus(job.JobStatus);
            mappedJob.PlannedDate = job.PlannedDate;
            mappedJob.Sequence = job.Sequence;

            return mappedJob;
        }

        private CardModel.Models.JobTask MapJobTask(global::RallaRia.CommonDataFramework.ObjectModel.Setup.JobTask jobTask)
        {
            if (jobTask == null)
            {
                return null;
            }

            var mappedJobTask = _taskMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.JobTask, CardModel.Models.JobTask>(jobTask);
            // The task itself is mapped as a JobTask, and its RelatedTask is mapped as a plain
            // Task through the same generic ITaskMapper.
            mappedJobTask.RelatedTask = _taskMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.Task, CardModel.Models.Task>(jobTask.RelatedTask);
            return mappedJobTask;
        }

        /// <summary>
        /// Matches statuses by name: the source value's ToString text is parsed into the CardModel
        /// JobStatus. The boolean result of TryParse is ignored, so a name with no counterpart
        /// yields whatever TryParse writes on failure, which for an enum is its default value.
        /// </summary>
        private JobStatus MapJobStatus(global::RallaRia.CommonDataFramework.ObjectModel.Setup.JobStatus jobStatus)
        {
            JobStatus mappedJobStatus;
            JobStatus.TryParse(jobStatus.ToString(), out mappedJobStatus);

            return mappedJobStatus;
        }
    }
}
