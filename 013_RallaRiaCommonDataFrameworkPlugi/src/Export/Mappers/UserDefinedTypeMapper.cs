/*
 * Converts a list of setup user-defined types into card-model types. Each type gets its base
 * fields from the unique-reference-entity mapper. Its parent chain is built by recursive calls to
 * the same private method, and its instances come from the injected instance mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using UserDefinedType = Setup.UserDefinedType;

    public class UserDefinedTypeMapper : IUserDefinedTypeMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

        public UserDefinedTypeMapper() : this(new UniqueReferenceEntityMapper(), new UserDefinedTypeInstanceMapper()) { }

        public UserDefinedTypeMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper, IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedType> Map(List<UserDefinedType> cdfUserDefinedTypes)
        {
            // A null list yields an empty list.
            if (cdfUserDefinedTypes == null)
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedType>();

            return cdfUserDefinedTypes.Select(Map).ToList();
        }

        /// <summary>
        /// The element itself is not null-checked. A null entry reaches the unique-reference-entity
        /// mapper, which throws ArgumentNullException.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedType Map(UserDefinedType userDefinedType)
        {
            var adaptUserDefinedType = _uniqueReferenceEntityMapper.Map<UserDefinedType, RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedType>(userDefinedType);

            // Parents are mapped recursively until a type with no parent is reached. For example,
            // type C with parent B, whose parent is A, makes three calls, for C, B, then A, and
            // each maps its own instances. When the parent is null, Parent is not assigned here.
            if (userDefinedType.Parent != null)
                adaptUserDefinedType.Parent = Map(userDefinedType.Parent);

            adaptUserDefinedType.UserDefinedTypeInstances = _userDefinedTypeInstanceMapper.Map(userDefinedType.UserDefinedTypeInstances);

            return adaptUserDefinedType;
        }
    }
}
