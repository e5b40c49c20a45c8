/*
 * Walks the ADAPT reference chain between work item operations and device elements, in both
 * directions. GetImplements and GetMachine collect the operations' equipment configuration ids,
 * select those equipment configurations, and resolve their device elements through a
 * GetDeviceElements extension on the list, then filter by element type. GetWorkItemOperations goes
 * the other way: implement ids lead to device element configurations, those to connectors,
 * connectors to equipment configurations on either side, and those to the operations that
 * reference them.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class DeviceExtensions
	{
		public static List<DeviceElement> GetImplements(this Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
		{
			return GetDeviceElements(catalog, workItemOperations).Where(x => x.DeviceElementType == DeviceElementTypeEnum.Implement).ToList();
		}

		public static DeviceElement GetMachine(this Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
		{
			// Only the first machine is returned, or null when none is found.
			return GetDeviceElements(catalog, workItemOperations).FirstOrDefault(x => x.DeviceElementType == DeviceElementTypeEnum.Machine);
		}

		private static IEnumerable<DeviceElement> GetDeviceElements(Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
		{
			// Ids from all operations are pooled, so one operation's equipment can surface for a
			// combined request.
			var equipmentConfigIds = workItemOperations.SelectMany(x => x.EquipmentConfigurationIds).ToList();
			var equipmentConfigurations = catalog.EquipmentConfigurations.Where(x => equipmentConfigIds.Contains(x.Id.ReferenceId)).ToList();
			return equipmentConfigurations.GetDeviceElements(catalog);
		}

		public static List<WorkItemOperation> GetWorkItemOperations(this Catalog catalog, Documents documents, IEnumerable<DeviceElement> implements)
		{
			// Any missing input collection yields an empty list instead of throwing.
			if (implements == null || catalog?.DeviceElementConfigurations == null || catalog.Connectors == null || catalog.EquipmentConfigurations == null || documents?.WorkItemOperations == null) 
				return new List<WorkItemOperation>();
			var implementIds = implements.Select(x => x.Id.ReferenceId).ToList();
			var deviceConfigs = catalog.DeviceElementConfigurations.Where(x => implementIds.Contains(x.DeviceElementId)).ToList();
			var deviceConfigIds = deviceConfigs.Select(x => x.Id.ReferenceId).ToList();
			var connectors = catalog.Connectors.Where(x => deviceConfigIds.Contains(x.DeviceConfigurationId)).ToList();
			var connectorIds = connectors.Select(x => x.Id.ReferenceId).ToList();
			// Connector2Id is nullable; GetValueOrDefault turns null into 0, so such a
			// configuration only matches here through a connector whose ReferenceId is 0.
			var equipmentConfigurations = catalog.EquipmentConfigurations.Where(x => connectorIds.Contains(x.Connector1Id) || connectorIds.Contains(x.Connector2Id.GetValueOrDefault())).ToList();
			var equipmentConfigIds = equipmentConfigurations.Select(x => x.Id.ReferenceId).ToList();
			// An operation is kept when any of its equipment configuration ids is in the set.
			return documents.WorkItemOperations.Where(x => equipmentConfigIds.Any(y => x.EquipmentConfigurationIds.Contains(y))).ToList();
		}
	}
}
