/*
 * Extension methods that turn AgLeader component values into farm model terms: object and
 * operation names, task types, crop detection from management products, fertilizer mix detection,
 * geodetic points and message-ID value conversion. The methods share no state; IsCrop builds on
 * GetCropType, and GetConvertedValue hands its work to MessageIdConverter.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
	using System;
	using System.Runtime.InteropServices;

	using global::AgLeader.VersaComponent;
	using global::AgLeader.VersaComponent.BaseTypes;

	using Spatial;

	internal static class ALExtensions
	{
		/// <summary>
		/// A null object gives an empty string instead of throwing, so callers can use the result
		/// directly.
		/// </summary>
		public static string GetName(this AgLVObjBase alObj)
		{
			string name = string.Empty;

			if (alObj != null)
			{
				name = alObj.Name;
			}

			return name;
		}

		/// <summary>
		/// Three operations get display names; any other value falls back to its enum member name,
		/// so agl_oper_seeding returns "agl_oper_seeding".
		/// </summary>
		public static string GetName(this AgLVOperationType opType)
		{
			string name = "";

			switch (opType)
			{
				case AgLVOperationType.agl_oper_fertilizing:
					name = "Application";
					break;
				case AgLVOperationType.agl_oper_harvesting:
					name = "Harvest";
					break;
				case AgLVOperationType.agl_oper_forage_harvest:
					name = "Forage";
					break;
				default:
					name = opType.ToString();
					break;
			}

			return name;
		}
		/// <summary>
		/// Operations without a matching task type, including those not listed, give TaskType.Unknown.
		/// </summary>
		public static TaskType GetTaskType(this AgLVOperationType opType)
		{
			TaskType taskType = TaskType.Unknown;

			switch (opType)
			{
				case AgLVOperationType.agl_oper_fertilizing:
					taskType = TaskType.Spreading;
					break;
				case AgLVOperationType.agl_oper_harvesting:
					taskType = TaskType.Harvest;
					break;
				case AgLVOperationType.agl_oper_forage_harvest:
				case AgLVOperationType.agl_oper_grazing:
					taskType = TaskType.Spraying;
					break;
				case AgLVOperationType.agl_oper_seeding:
					taskType = TaskType.Planting;
					break;
				case AgLVOperationType.agl_oper_tillage:
					taskType = TaskType.LandPrep;
					break;
				case AgLVOperationType.agl_oper_THINNING:
				case AgLVOperationType.agl_oper_LOOPING:
				case AgLVOperationType.agl_oper_PRUNING:
				case AgLVOperationType.agl_oper_shipping:
				case AgLVOperationType.agl_oper_soil_sampling:
				case AgLVOperationType.agl_oper_mowing:
				case AgLVOperationType.agl_oper_forage_treatment:
				case AgLVOperationType.agl_oper_Other:
					taskType = TaskType.Unknown;
					break;
			}

			return taskType;
		}

		/// <summary>
		/// A product counts as a crop only when its crop data has a known type and a non-empty
		/// name; otherwise cropName is set to empty and false is returned.
		/// </summary>
		public static bool IsCrop(this AgLVObjMgmtProduct alProduct, out string cropName)
		{
			var type = alProduct.GetCropType();
			var cropData = ALCropData.GetCropData(type);
			cropName = cropData.Type == AgLVProductCropType.Unknown ? string.Empty : cropData.Name;

			return !string.IsNullOrEmpty(cropName);
		}

		/// <summary>
		/// Only harvested, forage-harvested, planted and planted-treated products carry a crop
		/// type; null or any other object type gives Unknown. Each cast matches the object type
		/// checked in its case.
		/// </summary>
		public static AgLVProductCropType GetCropType(this AgLVObjMgmtProduct alProduct)
		{
			var type = AgLVProductCropType.Unknown;

			if (alProduct != null)
			{
				switch (alProduct.ObjectType)
				{
					case AgLVObjectType.agl_ot_mgmt_product_harvested:
						type = (alProduct as AgLVObjMgmtProductHarvested).CropType;
						break;
					case AgLVObjectType.agl_ot_mgmt_product_forage_harvested:
						type = (alProduct as AgLVObjMgmtProductForageHarvested).CropType;
						break;
					case AgLVObjectType.agl_ot_mgmt_product_planted:
						type = (alProduct as AgLVObjMgmtProductPlanted).CropType;
						break;
					case AgLVObjectType.agl_ot_mgmt_product_planted_treated:
						type = (alProduct as AgLVObjMgmtProductPlantedTreated).CropType;
						break;
					default:
						break;
				}
			}

			return type;
		}

		/// <summary>
		/// A mix qualifies only when it has no carrier product (empty ID) and both its group and
		/// usage types are Fertilizer; null gives false.
		/// </summary>
		public static bool IsFertilizerMix(this AgLVObjMgmtProductAppliedMix alAppliedMix)
		{
			return alAppliedMix != null
				&& alAppliedMix.CarrierProductID == Guid.Empty
				&& alAppliedMix.GroupType == AgLVProductGroupType.Fertilizer
				&& alAppliedMix.UsageType == AgLVProductUsageType.Fertilizer;
		}

		/// <summary>
		/// Longitude goes first, then latitude, then height, into the Point constructor.
		/// </summary>
		public static Point ToFarmModel(this AgLVGeodeticPoint alPoint)
		{
			return new Point(alPoint.Longitude, alPoint.Latitude, alPoint.Height);
		}

		public static double GetConvertedValue(this AgLVMessageID messageId, double value)
		{
			return MessageIdConverter.GetValue(messageId, value);
		}
	}
}
