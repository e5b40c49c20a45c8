/*
 * Copies the shared entity properties from a card model entity onto a new object model entity of
 * any type that has a parameterless constructor.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System;
    using CardModel.Models;

    public class EntityMapper : IEntityMapper
    {
        /// <summary>
        /// A null entity throws ArgumentNullException. Only Active, LastModified, Name and
        /// SourceNode are copied.
        /// </summary>
        public TTo Map<TFrom, TTo>(TFrom entity) where TFrom : Entity where TTo : ObjectModel.Setup.Entity, new()
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            var entityResult = new TTo
            {
                Active = entity.Active,
                LastModified = entity.LastModified,
                Name = entity.Name,
                SourceNode = entity.SourceNode
            };

            return entityResult;
        }
    }
}
