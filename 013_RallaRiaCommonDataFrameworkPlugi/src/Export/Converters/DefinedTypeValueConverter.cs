/*
 * Turns a DefinedTypeValue into a DefinedValueRepresentation by copying the DomainId of its
 * representation and of its enumeration member.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters
{
    using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
    using RallaRia.Representation.RepresentationSystem;
    
    public static class DefinedTypeValueConverter
    {
        public static DefinedValueRepresentation Convert(DefinedTypeValue definedTypeValue)
        {
            // Only the outer value is checked for null; a null Representation or EnumerationMember
            // throws NullReferenceException.
            if (definedTypeValue == null)
            {
                return null;
            }

            return new DefinedValueRepresentation
            {
                Representation = definedTypeValue.Representation.DomainId,
                Value = definedTypeValue.EnumerationMember.DomainId
            };
        }
    }
}
