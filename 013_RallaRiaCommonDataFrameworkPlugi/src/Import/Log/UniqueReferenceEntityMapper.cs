/*
 * Maps unique reference entities by reusing the unique entity mapping for the shared fields and
 * Id, then copying ReferenceId on top.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class UniqueReferenceEntityMapper
        : IUniqueReferenceEntityMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public UniqueReferenceEntityMapper()
            : this(new UniqueEntityMapper())
        {
        }

        public UniqueReferenceEntityMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public TTo Map<TFrom, TTo>(TFrom uniqueReferenceEntity) 
            where TFrom : CardModel.Models.UniqueReferenceEntity 
            where TTo : ObjectModel.Setup.UniqueReferenceEntity, new()
        {
            if (uniqueReferenceEntity == null)
            {
                throw new ArgumentNullException("uniqueReferenceEntity");
            }
            // Passing these type arguments compiles only because the reference entity types derive
            // from the unique entity types named in that mapper's constraints.
            var mappedModel = _uniqueEntityMapper.Map<TFrom, TTo>(uniqueReferenceEntity);
            // Set last, so the source ReferenceId replaces any value the earlier mapping assigned.
            mappedModel.ReferenceId = uniqueReferenceEntity.ReferenceId;

            return mappedModel;
        }
    }
}
