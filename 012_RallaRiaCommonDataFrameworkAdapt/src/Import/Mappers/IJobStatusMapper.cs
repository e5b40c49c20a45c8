/*
 * Contract that maps one ADAPT WorkStatusEnum value to the setup-model JobStatus.
 */
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobStatusMapper
    {
        JobStatus Map(WorkStatusEnum workStatus);
    }
}
