/*
 * Reports a framework job status as an ADAPT status update list. Each job status maps to one
 * WorkStatusEnum.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class StatusUpdateMapper : IStatusUpdateMapper
    {

        public List<StatusUpdate> Map(JobStatus jobStatus )
        {
            // The list always holds exactly one update, built from the status alone with no
            // timestamp or other fields.
            return new List<StatusUpdate>{MapSingle(jobStatus)};
        }


        private StatusUpdate MapSingle(JobStatus jobStatus )
        {
            return new StatusUpdate
            {
                Status = ConvertStatus(jobStatus)
            };
        }

        private WorkStatusEnum ConvertStatus(JobStatus jobStatus)
        {
            // Created becomes Scheduled, Started becomes InProgress and Stopped becomes Completed.
            // Destroyed and any value not listed both become Cancelled, so an unexpected status is
            // reported as cancelled rather than rejected.
            switch (jobStatus)
            {
                case JobStatus.Created:
                    return WorkStatusEnum.Scheduled;
                case JobStatus.Paused:
                    return WorkStatusEnum.Paused;
                case JobStatus.Started:
                    return WorkStatusEnum.InProgress;
                case JobStatus.Stopped:
                    return WorkStatusEnum.Completed;
                case JobStatus.Destroyed:
                    return WorkStatusEnum.Cancelled;
                default:
                    return WorkStatusEnum.Cancelled;
            }
        }
    }
}
