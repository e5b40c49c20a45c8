using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps a setup circle track into an exchange center pivot.
    /// </summary>
    public interface ICenterPivotMapper
    {
        CenterPivot Map(ObjectModel.Setup.CircleTrack circleTrack, Catalog catalog);
    }
}
