using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps a minimum bounding rectangle into an exchange bounding box.
    /// </summary>
    public interface IBoundingBoxMapper
    {
        BoundingBox Map(MBR mbr);
    }
}
