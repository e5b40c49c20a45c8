/*
 * Chooses the framework operation type for a logged working function. Planting, harvesting and
 * application cases are refined by checking which representations appear in the recorded working
 * data. ToCdf switches on the function type. Each private helper fetches one representation group
 * from the shared RepresentationGroups singleton and tests whether any working data's
 * representation belongs to that group. A missing or undefined function type maps to an
 * unspecified operation, while mowing, data collection and unlisted types fall back to
 * miscellaneous.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions
{
    public static class WorkingFunctionTypeExtensions
    {
        /// <summary>
        /// workingDatas may be null and is only read for planting, harvesting, fertilizing and crop
        /// protection. In those cases a null or empty sequence gives the generic operation of that
        /// family.
        /// </summary>
        public static OperationType ToCdf(this EWorkingFunctionType? workingFunctionType, IEnumerable<WorkingData> workingDatas)
        {
            if (!workingFunctionType.HasValue)
            {
                return OperationType.UnspecifiedOperationType;
            }

            switch (workingFunctionType)
            {
                case EWorkingFunctionType.WF_UNDEFINED:
                    return OperationType.UnspecifiedOperationType;

                case EWorkingFunctionType.WF_MOWING:
                    return OperationType.Miscellaneous;

                case EWorkingFunctionType.WF_PLANTING:
                    if (workingDatas == null || !workingDatas.Any())
                    {
                        return OperationType.PlantingSeedingPlanting;
                    }

                    // order is important, because a planting operation with material by mass which consists of variety as well, should be combined
                    if (HasSeedingByMassRepresentation(workingDatas))
                    {
                        return OperationType.PlantingSeedingPlantingMixture;
                    }

                    // Non-empty working data without a seeding mass representation is classed as
                    // planting with variety, whether or not any variety representation is present.
                    return OperationType.PlantingSeedingPlantingWithVariety;

                case EWorkingFunctionType.WF_HARVESTING:
                    if (workingDatas == null || !workingDatas.Any())
                    {
                        return OperationType.HarvestingSeedingHarvesting;
                    }

                    // The crop checks run in this fixed order and the first match wins, so data
                    // holding both combine and cotton representations becomes grain crops. Each
                    // check builds a fresh list from the sequence.
                    if (HasHarvestCombineRepresentation(workingDatas.ToList()))
                    {
                        return OperationType.HarvestingSeedingHarvestingGrainCrops;
                    }

                    if (HasHarvestCottonRepresentation(workingDatas.ToList()))
                    {
                        return OperationType.HarvestingSeedingHarvestingCotton;
                    }

                    if (HasHarvestSpfhRepresentation(workingDatas.ToList()))
                    {
                        return OperationType.HarvestingSeedingHarvestingHayAndForage;
                    }

                    if (HasHarvestSugarRepresentation(workingDatas.ToList()))
                    {
                        return OperationType.HarvestingSeedingHarvestingSugarBeet;
                    }

                    // Non-empty data that matches none of the four crop groups falls back to plain
                    // harvesting.
                    return OperationType.HarvestingSeedingHarvesting;

                // Fertilizing and crop protection share one path, so the result does not tell them
                // apart.
                case EWorkingFunctionType.WF_FERTILIZING:
                case EWorkingFunctionType.WF_CROP_PROTECTION:
                    if (workingDatas == null || !workingDatas.Any())
                    {
                        return OperationType.ApplicationFertilizingCropProtection;
                    }

                    // order is important, because an application operation with material by mass which consists of variety as well, should be combined
                    if (HasFertilizingByMassRepresentation(workingDatas))
                    {
                        return OperationType.ApplicationFertilizingCropProtectionMixture;
                    }

                    // As with planting, any non-empty data without an application mass
                    // representation is classed as with variety.
                    return OperationType.ApplicationFertilizingCropProtectionWithVariety;

                case EWorkingFunctionType.WF_TILLAGE:
                    return OperationType.Tillage;
                case EWorkingFunctionType.WF_FORAGE_HARVESTING:
                    // Forage harvesting maps directly, without inspecting working data, to the
                    // same type that the SPFH group check gives for regular harvesting.
                    return OperationType.HarvestingSeedingHarvestingHayAndForage;

                case EWorkingFunctionType.WF_DATA_COLLECTION:
                default:
                    return OperationType.Miscellaneous;
            }
        }

        /// <summary>
        /// Each helper looks its group up through the singleton on every call. It returns true as
        /// soon as one working data's representation is in that group, so an empty sequence gives
        /// false.
        /// </summary>
        private static bool HasHarvestSugarRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestSugar.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        private static bool HasHarvestSpfhRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestSPFH.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        private static bool HasHarvestCottonRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestCotton.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        private static bool HasHarvestCombineRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgHarvestCombine.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        private static bool HasSeedingByMassRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgSeedingMassData.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }

        private static bool HasFertilizingByMassRepresentation(IEnumerable<WorkingData> workingDatas)
        {
            var massGroup = RepresentationGroups.Instance.GetGroup(RepresentationGroupInstanceList.rgApplicationMassData.RepresentationGroupList);
            return workingDatas.Any(x => massGroup.Representations.Contains(x.Representation));
        }
    }
}
