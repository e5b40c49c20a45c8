using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps a setup AB line into a catalog AB line pattern.
    /// </summary>
    public interface IABLineMapper
    {
        AbLine Map(ObjectModel.Setup.ABLine cdfAbLine, Catalog catalog);
    }
}
