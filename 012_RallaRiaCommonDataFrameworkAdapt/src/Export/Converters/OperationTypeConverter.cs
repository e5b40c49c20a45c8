/*
 * Sorts a log operation type into one ADAPT operation category, using classification extension
 * methods on OperationType.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public class OperationTypeConverter : IOperationTypeConverter
    {
        public OperationTypeEnum Convert(OperationType workingFunctionType)
        {
            // The checks run in a fixed order and the first predicate that holds decides, so a
            // type that satisfies several predicates gets the earliest category.
            if (workingFunctionType.IsTillageOp())
            {
                return OperationTypeEnum.Tillage;
            }

            if (workingFunctionType.IsSPFHSpecifier())
            {
                return OperationTypeEnum.ForageHarvesting;
            }

            // Every application operation is reported as Fertilizing.
            if (workingFunctionType.IsApplicationOp())
            {
                return OperationTypeEnum.Fertilizing;
            }

            if (workingFunctionType.IsSeedingOp())
            {
                return OperationTypeEnum.SowingAndPlanting;
            }

            if (workingFunctionType.IsHarvestOp())
            {
                return OperationTypeEnum.Harvesting;
            }

            // Types that match none of the five predicates become Unknown.
            return OperationTypeEnum.Unknown;
        }
    }
}
