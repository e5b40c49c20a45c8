/*
 * Turns one working function of a logged operation into ADAPT device element uses grouped by
 * depth: 0 master, 1 meter, 2 section, 3 row. Working elements are sorted into those levels by
 * their level flags. Each element becomes a use carrying its order across the implement, its
 * section configuration and its working data. Working data not tied to a subset of elements is
 * promoted so that only depth-0 uses carry it. Every use also gets three added working datas for
 * recording status, heading and distance traveled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.UnitSystem;
using AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using WorkingData = RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class DeviceElementUseMapper : IDeviceElementUseMapper
    {
        private readonly IWorkingDataMapper _workingDataMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly ISectionConfigurationMapper _sectionConfigurationMapper;

        /// <summary>
        /// The parameterless constructor wires in the concrete working data, unique id and section
        /// configuration mappers, and the other constructor lets them be replaced.
        /// </summary>
        public DeviceElementUseMapper()
            : this(new WorkingDataMapper(), new UniqueIdMapper(), new SectionConfigurationMapper())
        {
        }

        public DeviceElementUseMapper(IWorkingDataMapper workingDataMapper, IUniqueIdMapper uniqueIdMapper, ISectionConfigurationMapper sectionConfigurationMapper)
        {
            _workingDataMapper = workingDataMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _sectionConfigurationMapper = sectionConfigurationMapper;
        }

        /// <summary>
        /// With no working function or no working elements, the result holds only key 0 with an
        /// empty list, so keys 1 to 3 are absent. Otherwise keys 0 through 3 are all present, each
        /// possibly with an empty list.
        /// </summary>
        public Dictionary<int, List<DeviceElementUse>> MapAllDeviceElementUsesByDepth(WorkingFunction workingFunction, int operationDataReferenceId, IEnumerable<Frame> frames, Catalog catalog, Product product = null)
        {
            if (workingFunction == null || workingFunction.WorkingElements == null)
            {
                return new Dictionary<int, List<DeviceElementUse>> { { 0, new List<DeviceElementUse>() } };
            }

            return GetDeviceElementUsesByDepth(workingFunction, operationDataReferenceId, frames, catalog, product);
        }

        private Dictionary<int, List<DeviceElementUse>> GetDeviceElementUsesByDepth(WorkingFunction workingFunction, int operationDataReferenceId, IEnumerable<Frame> frames, Catalog catalog, Product product = null)
        {
            // Master level means flagged as master, or carrying none of the section, row or meter
            // flags.
            var masterLevelUses = workingFunction.WorkingElements.Where(IsMasterLevelData).ToList();
            if (!masterLevelUses.Any())
            {
                // When no element qualifies, a synthetic master element is added so depth 0 still
                // gets a use; newMasterLevel is the same list object as masterLevelUses.
                var newMasterLevel = masterLevelUses;
                var masterLevelElement = new WorkingElement { IsMasterLevel = true };
                // The synthetic element takes an Id one above the highest existing one, e.g. ids 3
                // and 7 give 8, or 1 when there are no elements. It is not added to
                // workingFunction.WorkingElements, so FindOrder gives it order 0.
                masterLevelElement.Id = workingFunction.WorkingElements.Any() ? workingFunction.WorkingElements.Max(x => x.Id) + 1 : 1;
                masterLevelElement.ParentRank = workingFunction.WorkingElements.FirstOrDefault()?.ParentRank;
                newMasterLevel.Add(masterLevelElement);
            }

            // An element can pass more than one filter: a meter element that is section level but
            // not row level lands at both depth 1 and depth 2, while one that is both row and
            // meter goes only to depth 1.
            var meterLevelUses = workingFunction.WorkingElements.Where(x => x.IsMeterLevel).ToList();
            var sectionLevelUses = workingFunction.WorkingElements.Where(x => x.IsSectionLevel && !x.IsRowLevel).ToList();
            var rowLevelUses = workingFunction.WorkingElements.Where(x => x.IsRowLevel && !x.IsMeterLevel).ToList();
            if (workingFunction.WorkingData != null)
            {
                if (workingFunction.WorkingData.Any(x => x.IsProductData))
                {
                    if (product != null)
                    {
                        // With a product given and product data on the function, row elements are
                        // kept only when their product data stream has a data item for that
                        // product's RallaRia id; master, meter and section elements are not
                        // filtered.
                        rowLevelUses = rowLevelUses.Where(x => x.WorkingData.Single(y => y.IsProductData).Stream.DataItems
                            .Where(z => z.Product != null && z.Product.Id == product.Id.FindRallaRiaId()).Any()).ToList();
                    }
                }
            }

            // Materialized once here because each use mapped below checks its own working data
            // against it.
            var workingDataToPromoteToMaster = GetWorkingDataToPromoteToMasterLevel(workingFunction.WorkingData).ToList();

            var deviceElementUsesByDepth = new Dictionary<int, List<DeviceElementUse>>();
            var deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, masterLevelUses, workingDataToPromoteToMaster, 0, frames, catalog);
            deviceElementUsesByDepth.Add(0, deviceElementUses);

            deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, meterLevelUses, workingDataToPromoteToMaster, 1, frames, catalog);
            deviceElementUsesByDepth.Add(1, deviceElementUses);

            deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, sectionLevelUses, workingDataToPromoteToMaster, 2, frames, catalog);
            deviceElementUsesByDepth.Add(2, deviceElementUses);

            deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, rowLevelUses, workingDataToPromoteToMaster, 3, frames, catalog);
            deviceElementUsesByDepth.Add(3, deviceElementUses);

            return deviceElementUsesByDepth;
        }

        /// <summary>
        /// Data whose WorkingElements is null or empty is yielded for promotion, and data bound to
        /// some elements stays on those elements; a null input yields nothing.
        /// </summary>
        private static IEnumerable<WorkingData> GetWorkingDataToPromoteToMasterLevel(IEnumerable<WorkingData> workingData)
        {
            if (workingData == null)
            {
                yield break;
            }

            foreach (var data in workingData)
            {
                if (data.WorkingElements == null || !data.WorkingElements.Any())
                {
                    // data.WorkingElements == null: This working data was not on any of the working elements; it will be promoted to the master level
                    // data.WorkingElements = empty list: This working data was on all of the working elements; it will be promoted to the master level               
                    yield return data;
                }

                // Otherwise, the working data existed on some but not all of the working elements; make a copy of it for each one, but don't promote it to the master level
            }
        }

        private List<DeviceElementUse> MapUsesAtLevel(
            WorkingFunction workingFunction,
            int operationDataReferenceId,
            IEnumerable<WorkingElement> masterLevelUses,
            List<WorkingData> workingDataToPromote,
            int level,
            IEnumerable<Frame> frames,
            Catalog catalog)
        {
            return masterLevelUses.Select(s => Map(workingFunction, s, level, operationDataReferenceId, workingDataToPromote, frames, catalog)).ToList();
        }

        private DeviceElementUse Map(
            WorkingFunction workingFunction,
            WorkingElement workingElement,
            int level,
            int operationDataReferenceId,
            List<WorkingData> workingDataToPromote,
            IEnumerable<Frame> frames,
            Catalog catalog)
        {
            // The configuration is mapped first and then linked by SetConfigsDeviceElementId, so
            // DeviceConfigurationId refers to the linked configuration; a null configuration gives
            // 0.
            var sectionConfig = _sectionConfigurationMapper.Map(workingElement, catalog);
            SetConfigsDeviceElementId(workingElement, frames, catalog, sectionConfig);

            var deviceElementUse = new DeviceElementUse()
            {
                Depth = level,
                OperationDataId = operationDataReferenceId,
                Order = FindOrder(workingFunction, workingElement),
                DeviceConfigurationId = sectionConfig?.Id.ReferenceId ?? 0
            };

            deviceElementUse.Id.UniqueIds.Add(_uniqueIdMapper.Map(workingElement.Id));

            // Take the backup and manifest working data that wasn't promoted to the master level and put it on the working elements
            var workingDataIdsToPromoteToMaster = workingDataToPromote.Select(d => d.Id);
            // Element data is compared with promoted data by Id, so data promoted to master is not
            // repeated on the element.
            var workingData = workingElement.WorkingData?.Where(wd => !workingDataIdsToPromoteToMaster.Contains(wd.Id));
            var workingDatas = _workingDataMapper.Map(workingData, deviceElementUse.Id.ReferenceId);
            
            // At the master level, also get any backup and manifest working data that was promoted
            if (level == 0)
            {
                // Only depth 0 receives promoted data, so it is attached once per master use
                // rather than at every level.
                workingDatas.AddRange(_workingDataMapper.Map(workingDataToPromote, deviceElementUse.Id.ReferenceId));
            }

            // Add added (non-ADAPT standard) working datas
            workingDatas.Add(CreateSectionStateWorkingData(deviceElementUse));
            workingDatas.Add(CreateHeadingWorkingData(deviceElementUse));
            workingDatas.Add(CreateDistanceTraveledWorkingData(deviceElementUse));

            // The delegate returns this same list instance on each call.
            deviceElementUse.GetWorkingDatas = () => workingDatas;

            return deviceElementUse;
        }

        private static void SetConfigsDeviceElementId(WorkingElement workingElement, IEnumerable<Frame> frames, Catalog catalog, SectionConfiguration sectionConfig)
        {
            // The frame is the one whose working functions contain an element with the same Id;
            // SingleOrDefault throws when more than one frame matches. Frames with null
            // WorkingFunctions are skipped, and null frames give no match.
            var matchingFrame = frames?.Where(x => x.WorkingFunctions != null)
                .SingleOrDefault(x => x.WorkingFunctions.SelectMany(y => y.WorkingElements).Any(z => z.Id == workingElement.Id));

            // The device element must have the frame's EquipmentId as its RallaRia id and a
            // context item marking it as documentation rather than setup.
            var matchingDeviceElement = matchingFrame != null
                ? catalog.DeviceElements.SingleOrDefault(x => x.Id.FindRallaRiaId() == matchingFrame.EquipmentId &&
                    x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Documentation.ToString()))
                : null;

            if (matchingDeviceElement != null && sectionConfig != null)
            {
                sectionConfig.DeviceElementId = matchingDeviceElement.Id.ReferenceId;
            }
        }

        private static bool IsMasterLevelData(WorkingElement workingElement)
        {
            return workingElement.IsMasterLevel || (workingElement.IsSectionLevel == false && workingElement.IsRowLevel == false && workingElement.IsMeterLevel == false);
        }

        private static int FindOrder(WorkingFunction workingFunction, WorkingElement workingElement)
        {
            // Elements are ranked by lateral offset, a missing center or lateral offset counting
            // as 0; e.g. offsets -2, none and 3 give orders 1, 2 and 3. OrderBy is stable, so ties
            // keep list order.
            var orderedWorkingElements = workingFunction.WorkingElements.OrderBy(x => x.CenterOffset == null || x.CenterOffset.LateralOffset == null ? 0 : x.CenterOffset.LateralOffset.SourceValue).ToList();

            for (var i = 0; i < orderedWorkingElements.Count; i++)
            {
                // Matching is by reference, so an element absent from the function's list, such as
                // the synthetic master, gets 0.
                if (orderedWorkingElements[i] == workingElement)
                {
                    return i + 1;
                }
            }

            return 0;
        }

        private EnumeratedWorkingData CreateSectionStateWorkingData(DeviceElementUse deviceElementUse)
        {
            var workingData = new EnumeratedWorkingData();

            workingData.Representation = RepresentationInstanceList.dtRecordingStatus.ToModelRepresentation();
            workingData.DeviceElementUseId = deviceElementUse.Id.ReferenceId;

            // Unlike heading and distance, this working data gets a unique id derived from the
            // use's own id through the unique-id mapper.
            workingData.Id.UniqueIds.Add(_uniqueIdMapper.Map(deviceElementUse.Id.FindRallaRiaLongId()));

            return workingData;
        }

        private static NumericWorkingData CreateHeadingWorkingData(DeviceElementUse deviceElementUse)
        {
            var workingData = new NumericWorkingData();
            
            workingData.Representation = RepresentationInstanceList.vrHeading.ToModelRepresentation();
            workingData.DeviceElementUseId = deviceElementUse.Id.ReferenceId;
            // Heading values are in arc degrees.
            workingData.UnitOfMeasure = UnitSystemManager.GetUnitOfMeasure("arcdeg");

            return workingData;
        }

        private static NumericWorkingData CreateDistanceTraveledWorkingData(DeviceElementUse deviceElementUse)
        {
            var workingData = new NumericWorkingData();

            workingData.Representation = RepresentationInstanceList.vrDistanceTraveled.ToModelRepresentation();
            workingData.DeviceElementUseId = deviceElementUse.Id.ReferenceId;
            // Distance values are in meters.
            workingData.UnitOfMeasure = UnitSystemManager.GetUnitOfMeasure("m");

            return workingData;
        }
    }
}
