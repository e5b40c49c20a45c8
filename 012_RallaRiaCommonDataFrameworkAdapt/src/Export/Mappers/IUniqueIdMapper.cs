/*
 * Declares the export contract that creates an ADAPT UniqueId from an id of any type T.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IUniqueIdMapper
    {
        UniqueId Map<T>(T id);
    }
}
