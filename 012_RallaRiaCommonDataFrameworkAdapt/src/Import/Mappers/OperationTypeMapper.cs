/*
 * Reduces an ADAPT operation type to a defined-type operation class: seeding, tillage, harvest
 * (including forage harvesting), application (fertilizing and crop protection), or Other for
 * anything else.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class OperationTypeMapper : IOperationTypeMapper
	{
		public DefinedTypeValue Map(OperationTypeEnum operationType)
		{
			// Other is the default; the checks below match disjoint values, so at most one of them
			// overrides it.
			EnumerationMember operationClassification = DefinedTypeEnumerationInstanceList.dtiOther;

			if (operationType == OperationTypeEnum.SowingAndPlanting)
			{
				operationClassification = DefinedTypeEnumerationInstanceList.dtiSeeding;
			}

			if (operationType == OperationTypeEnum.Tillage)
			{
				operationClassification = DefinedTypeEnumerationInstanceList.dtiTillage;
			}

			if (operationType == OperationTypeEnum.Harvesting || operationType == OperationTypeEnum.ForageHarvesting)
			{
				operationClassification = DefinedTypeEnumerationInstanceList.dtiHarvest;
			}

			if (operationType == OperationTypeEnum.Fertilizing || operationType == OperationTypeEnum.CropProtection)
			{
				operationClassification = DefinedTypeEnumerationInstanceList.dtiApplication;
			}

			return new DefinedTypeValue(RepresentationInstanceList.dtOperationClass, operationClassification);
		}
	}
}
