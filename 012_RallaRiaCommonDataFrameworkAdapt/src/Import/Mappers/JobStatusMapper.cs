/*
 * Translates an ADAPT work status into the nearest RallaRia job status using a fixed switch, with
 * no state and no side effects.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using AgGateway.ADAPT.ApplicationDataModel.Documents;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;

    public class JobStatusMapper : IJobStatusMapper
    {
        public JobStatus Map(WorkStatusEnum workStatus)
        {
            switch (workStatus)
            {
                case WorkStatusEnum.Complete:
                    return JobStatus.Finished;
                // ADAPT Unknown is treated as not started, while Void maps to RallaRia Unknown.
                case WorkStatusEnum.Unknown:
                case WorkStatusEnum.NotStarted:
                    return JobStatus.NotStarted;
                case WorkStatusEnum.InProgress:
                    return JobStatus.InProgress;
                case WorkStatusEnum.Void:
                    return JobStatus.Unknown;
                default:
                    // Any other enum value, including numeric values without a name, becomes
                    // WontDo.
                    return JobStatus.WontDo;
            }
        }
    }
}
