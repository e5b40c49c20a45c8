/*
 * Declares the export contract that produces an ADAPT PersonRole for one Operator, given the
 * Catalog reached through the Adapt alias.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Adapt = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IPersonRoleMapper
    {
        PersonRole Map(Operator @operator, Adapt.MITEVEX.Catalog catalog);
    }
}
