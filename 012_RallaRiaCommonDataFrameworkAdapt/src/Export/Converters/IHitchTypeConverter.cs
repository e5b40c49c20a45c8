using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    /// <summary>
    /// Converts an internal hitch type into an exchange hitch type.
    /// </summary>
    public interface IHitchTypeConverter
    {
        HitchTypeEnum Convert(DefinedTypeValue definedTypeValue);
    }
}
