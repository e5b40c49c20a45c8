using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    /// <summary>
    /// Converts an internal signal type into an exchange GPS source.
    /// </summary>
    public interface IGpsSourceTypeConverter
    {
        GpsSourceEnum Convert(DefinedTypeValue cdfValue);
    }
}
