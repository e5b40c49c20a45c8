using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup AB curves and curved tracked lines into catalog AB curve patterns.
    /// </summary>
    public interface IAbCurveMapper
    {
        AbCurve Map(ObjectModel.Setup.ABCurve cdfAbCurve, Catalog catalog);
        /// <summary>
        /// The pattern of the whole line, which carries its shift components and reference point.
        /// </summary>
        AbCurve Map(ObjectModel.Setup.CurvedTrackedLine curvedTrackedLine, Catalog catalog);
        /// <summary>
        /// The pattern of one geometry of the line.
        /// </summary>
        AbCurve Map(ObjectModel.Setup.MultiPoint multiPoint, ObjectModel.Setup.CurvedTrackedLine curvedTrackedLine, Catalog catalog);
    }
}
