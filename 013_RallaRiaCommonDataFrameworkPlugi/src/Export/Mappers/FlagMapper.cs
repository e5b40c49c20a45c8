/*
 * Converts a list of framework setup flags to card-model flags by passing each one to the
 * unique-entity mapper. A null list gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Flag = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Flag;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class FlagMapper : IFlagMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public FlagMapper() : this(new UniqueEntityMapper())
        {
        }

        public FlagMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public List<Flag> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Flag> flags)
        {
            if (flags == null)
            {
                return new List<Flag>();
            }

            return flags.Select(Map).ToList();
        }

        /// <summary>
        /// No fields are set after the generic mapping, so the card flag holds only what the
        /// unique-entity mapper copies. The element is passed on without a null check.
        /// </summary>
        private Flag Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Flag f)
        {
            return _uniqueEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Flag, Flag>(f);
        }
    }
}
