/*
 * Translates an operation type into an ADAPT operation type value, from either a
 * representation-system defined type value or a framework operation type. Any value that none of
 * the checks recognizes becomes Unknown.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class OperationTypeMapper : IOperationTypeMapper
    {
        public OperationTypeEnum Map(RallaRia.Representation.RepresentationSystem.DefinedTypeValue operationType)
        {
            // Only the seeding, tillage, harvest and application enumeration members are
            // recognized; every other member falls through to Unknown.
            if (operationType.EnumerationMember == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSeeding)
            {
                return OperationTypeEnum.Seeding;
            }

            if (operationType.EnumerationMember == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTillage)
            {
                return OperationTypeEnum.Tillage;
            }

            if (operationType.EnumerationMember == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiHarvest)
            {
                return OperationTypeEnum.Harvest;
            }

            if (operationType.EnumerationMember == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiApplication)
            {
                return OperationTypeEnum.Application;
            }

            
            return OperationTypeEnum.Unknown;
        }

        public OperationTypeEnum Map(OperationType operationType)
        {
           // The checks run in order and the first true predicate wins, so application outranks
           // every other category.
           if (operationType.IsApplicationOp())
            {
                return OperationTypeEnum.Application;
            }

            // SPFH is tested before the general harvest check, so a type satisfying both
            // predicates maps to SPFH; swapping the two checks would change that result.
            if (operationType.IsHarvestSPFHOp())
            {
                return OperationTypeEnum.SPFH;
            }

            if (operationType.IsHarvestOp())
            {
                return OperationTypeEnum.Harvest;
            }

            if (operationType.IsSeedingOp())
            {
                return OperationTypeEnum.Seeding;
            }

            if (operationType.IsTillageOp())
            {
                return OperationTypeEnum.Tillage;
            }

            return OperationTypeEnum.Unknown;
        }
    }
}
