/*
 * Converts setup user-defined type instances into card-model instances, one at a time or as a
 * list. The injected unique-reference-entity mapper handles each instance entirely, so only the
 * fields that mapper sets reach the result. This class adds the null handling around that mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using UserDefinedTypeInstance = Setup.UserDefinedTypeInstance;

    public class UserDefinedTypeInstanceMapper : IUserDefinedTypeInstanceMapper
    {
        private readonly IUniqueReferenceEntityMapper _uniqueReferenceEntityMapper;

        /// <summary>
        /// The default constructor builds its own UniqueReferenceEntityMapper.
        /// </summary>
        public UserDefinedTypeInstanceMapper() : this(new UniqueReferenceEntityMapper()) { }

        public UserDefinedTypeInstanceMapper(IUniqueReferenceEntityMapper uniqueReferenceEntityMapper)
        {
            _uniqueReferenceEntityMapper = uniqueReferenceEntityMapper;
        }

        public List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedTypeInstance> Map(List<UserDefinedTypeInstance> userDefinedTypeInstances)
        {
            // A null list becomes an empty list. Null elements become null entries, because the
            // single-item overload returns null instead of letting the inner mapper throw.
            if (userDefinedTypeInstances == null)
                return new List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedTypeInstance>();

            return userDefinedTypeInstances.Select(Map).ToList();
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedTypeInstance Map(UserDefinedTypeInstance userDefinedTypeInstance)
        {
            if (userDefinedTypeInstance == null)
                return null;

            return _uniqueReferenceEntityMapper.Map<UserDefinedTypeInstance, RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.UserDefinedTypeInstance>(userDefinedTypeInstance);
        }
    }
}
