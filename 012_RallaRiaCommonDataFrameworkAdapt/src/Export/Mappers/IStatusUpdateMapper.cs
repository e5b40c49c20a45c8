/*
 * Declares the export contract that converts one framework JobStatus into a list of ADAPT
 * StatusUpdate objects.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IStatusUpdateMapper
    {
        List<StatusUpdate> Map(JobStatus jobStatus);
    }
}
