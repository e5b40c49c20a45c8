/*
 * Wraps any id in an ADAPT UniqueId using its string form, a fixed URI source, and a type chosen
 * from the id's compile-time type.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class UniqueIdMapper : IUniqueIdMapper
    {
        public UniqueId Map<T>(T id)
        {
            return new UniqueId
            {
                Id = id.ToString(),
                IdType = GetCompoundIdentifierType(id),
                Source = "http://www.vendor.example",
                SourceType = IdSourceTypeEnum.URI
            };
        }

        private IdTypeEnum GetCompoundIdentifierType<T>(T id)
        {
            // The check uses the generic type T, not the runtime value. A Guid passed as object
            // therefore becomes LongInt, as does every other type, strings included.
            if (typeof(T) == typeof(Guid))
                return IdTypeEnum.UUID;

            return IdTypeEnum.LongInt;
        }
    }
}
