/*
 * Contract that converts an ADAPT Representation into the representation-system Representation.
 * Both are fully qualified because the two imported namespaces share the name.
 */
using RallaRia.Representation.RepresentationSystem;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public interface IAdaptRepresentationConverter
    {
        RallaRia.Representation.RepresentationSystem.Representation MapRepresentation(AgGateway.ADAPT.ApplicationDataModel.Representations.Representation representation);
    }
}
