/*
 * Copies a setup tram-line attribute into a card-model one. Null passes through as null; otherwise
 * only the offset and spacing values are carried over unchanged.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using TramLineAttribute = Setup.TramLineAttribute;

    /// <summary>
    /// Has no collaborating mappers, so it declares no constructor and holds no fields.
    /// </summary>
    public class TramLineAttributesMapper : ITramLineAttributesMapper
    {
        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.TramLineAttribute Map(TramLineAttribute tramLineAttribute)
        {
            if (tramLineAttribute == null)
                return null;

            return new RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.TramLineAttribute
            {
                Offset = tramLineAttribute.Offset,
                Spacing = tramLineAttribute.Spacing,
            };
        }
    }
}
