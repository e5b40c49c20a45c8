/*
 * Declares the import contract that converts an ADAPT GpsSourceEnum into a representation-system
 * DefinedTypeValue.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using CommonRepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    public interface ISignalTypeConverter
    {
        CommonRepresentationSystem.DefinedTypeValue Convert(GpsSourceEnum adaptValue);
    }
}
