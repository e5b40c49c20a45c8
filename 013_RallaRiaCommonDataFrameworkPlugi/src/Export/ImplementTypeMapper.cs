/*
 * Converts setup implement types into card-model implement types for export by handing each one to
 * an injected unique-reference entity mapper. The parameterless constructor wires in the default
 * mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export
{
    public class ImplementTypeMapper : IImplementTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        public ImplementTypeMapper()
            : this(new UniqueReferenceEntityMapper())
        {
        }

        public ImplementTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public List<CardModel.Models.ImplementType> Map(List<ImplementType> implementTypes)
        {
            // A null list gives an empty list rather than null. Null elements go through the
            // single-item overload and come back as null entries, so the output keeps the input's
            // length and order.
            if (implementTypes == null)
            {
                return new List<CardModel.Models.ImplementType>();
            }

            return implementTypes.Select(Map).ToList();
        }

        public CardModel.Models.ImplementType Map(ImplementType implementType)
        {
            if (implementType == null)
            {
                return null;
            }

            return _uniqueReferenceEntityMapper.Map<ImplementType, CardModel.Models.ImplementType>(implementType);
        }
    }
}
