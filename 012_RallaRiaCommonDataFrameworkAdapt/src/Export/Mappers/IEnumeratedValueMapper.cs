/*
 * Declares how a defined-type value becomes an ADAPT enumerated value; EnumeratedValueMapper
 * implements it.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IEnumeratedValueMapper
    {
        /// <summary>
        /// In the shown implementation, null input returns null.
        /// </summary>
        EnumeratedValue Map(DefinedTypeValue definedTypeValue);
    }
}
