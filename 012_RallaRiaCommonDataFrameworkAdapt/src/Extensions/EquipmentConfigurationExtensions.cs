/*
 * Resolves the equipment behind a set of equipment configurations by walking the catalog.
 * Configurations give connector ids, connectors give device configuration ids, those give device
 * element ids, and the elements can then be filtered to machines or implements. Each method calls
 * the one before it, so every call rebuilds the whole chain from the catalog. A null or empty
 * configuration list yields an empty connector list, which leaves each later step empty too.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class EquipmentConfigurationExtensions
	{
		public static List<Connector> GetConnectors(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
		{
			if (equipmentConfigurations == null || !equipmentConfigurations.Any())
			{
				return new List<Connector>();
			}

			IEnumerable<int> ids1 = equipmentConfigurations.Select(x => x.Connector1Id);
			// Connector2Id is optional, so only configurations that have it add a second id.
			// Distinct drops ids shared between configurations.
			IEnumerable<int> ids2 = equipmentConfigurations.Where(x => x.Connector2Id.HasValue).Select(x => x.Connector2Id.GetValueOrDefault());
			List<int> connectorIds = ids1.Concat(ids2).Distinct().ToList();
			// Matching is on Id.ReferenceId, and results follow catalog order rather than the
			// order of the configurations.
			return catalog.Connectors.Where(x => connectorIds.Contains(x.Id.ReferenceId)).ToList();
		}

		public static List<DeviceElementConfiguration> GetDeviceElementConfigurations(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
		{
			List<Connector> connectors = equipmentConfigurations.GetConnectors(catalog);
			List<int> deviceConfigIds = connectors.Select(x => x.DeviceConfigurationId).ToList();
			return catalog.DeviceElementConfigurations.Where(x => deviceConfigIds.Contains(x.Id.ReferenceId)).ToList();
		}

		public static List<DeviceElement> GetDeviceElements(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
		{
			List<DeviceElementConfiguration> deviceElementConfigurations = equipmentConfigurations.GetDeviceElementConfigurations(catalog);
			List<int> deviceElementIds = deviceElementConfigurations.Select(x => x.DeviceElementId).ToList();
			return catalog.DeviceElements.Where(x => deviceElementIds.Contains(x.Id.ReferenceId)).ToList();
		}

		public static List<DeviceElement> GetMachines(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
		{
			return equipmentConfigurations
				.GetDeviceElements(catalog)
				.Where(x => x.DeviceElementType == DeviceElementTypeEnum.Machine).ToList();
		}

		public static List<DeviceElement> GetImplements(this List<EquipmentConfiguration> equipmentConfigurations, Catalog catalog)
		{
			return equipmentConfigurations
				.GetDeviceElements(catalog)
				.Where(x => x.DeviceElementType == DeviceElementTypeEnum.Implement).ToList();
		}
	}
}
