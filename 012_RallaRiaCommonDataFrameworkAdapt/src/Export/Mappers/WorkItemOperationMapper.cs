/*
 * Builds ADAPT WorkItemOperations from a RallaRia machine or from implements, each pointing at one
 * equipment configuration, and adds every operation it creates to the documents. The machine path
 * maps the machine to a device element, creates its machine configuration, and builds the
 * equipment configuration from the machine's hitch type. The implement path maps each implement to
 * a device element, looks up that element's configuration in the catalog, and builds the equipment
 * configuration from the implement's hitch type.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
	public class WorkItemOperationMapper : IWorkItemOperationMapper
	{
		private readonly IImplementMapper _implementMapper;
		private readonly IEquipmentConfigurationMapper _equipmentConfigurationMapper;
		private readonly IMachineMapper _machineMapper;
		private readonly IMachineConfigurationMapper _machineConfigurationMapper;

		public WorkItemOperationMapper() : this(new ImplementMapper(), new EquipmentConfigurationMapper(), new MachineMapper(), new MachineConfigurationMapper()) { }

		public WorkItemOperationMapper(IImplementMapper implementMapper, IEquipmentConfigurationMapper equipmentConfigurationMapper,
			IMachineMapper machineMapper, IMachineConfigurationMapper machineConfigurationMapper)
		{
			_implementMapper = implementMapper;
			_equipmentConfigurationMapper = equipmentConfigurationMapper;
			_machineMapper = machineMapper;
			_machineConfigurationMapper = machineConfigurationMapper;
		}

		/// <summary>
		/// Returns null for a null machine. Otherwise every call creates and registers a new
		/// operation without checking for an existing one.
		/// </summary>
		public WorkItemOperation Map(Machine machine, Catalog catalog, Documents documents, Context context)
		{
			if (machine == null)
			{
				return null;
			}

			DeviceElement adaptMachine = _machineMapper.Map(machine, catalog, context);
			// Create a new MachineConfiguration explicitly without searching the catalog for existing configurations.
			MachineConfiguration machineConfiguration =
				_machineConfigurationMapper.Map(catalog, machine, adaptMachine.Id.ReferenceId, context);
			// The null-conditional steps let a machine without a definition or settings pass a
			// null hitch type.
			DefinedTypeValue hitchType = machine.MachineDefinition?.MachineSettings?.HitchType;
			// The mapper's result is dereferenced directly here, so this path relies on the mapper
			// returning a configuration.
			int equipmentConfigurationId = _equipmentConfigurationMapper.Map(hitchType, machineConfiguration, catalog).Id
				.ReferenceId;
			var workItemOperation = new WorkItemOperation
			{
				EquipmentConfigurationIds = new List<int> {equipmentConfigurationId},
				Description = machine.Name
			};
			documents.AddToCollection(workItemOperation);

			return workItemOperation;
		}

		/// <summary>
		/// A null list yields an empty list. Null entries are skipped, so the result holds one
		/// operation per non-null implement, in input order.
		/// </summary>
		public List<WorkItemOperation> Map(List<Implement> implements, Catalog catalog, Documents documents,
			Context context)
		{
			if (implements == null)
			{
				return new List<WorkItemOperation>();
			}

			return implements.Where(x => x != null).Select(x => Map(x, catalog, documents, context)).ToList();
		}

		private WorkItemOperation Map(Implement cdfImplement, Catalog catalog, Documents documents, Context context)
		{
			if (cdfImplement == null)
			{
				return null;
			}

			var workItemOperation = new WorkItemOperation
			{
				EquipmentConfigurationIds = FindAndMapEquipmentConfiguration(cdfImplement, catalog, context),
				Description = cdfImplement.Name
			};
			documents.AddToCollection(workItemOperation);

			return workItemOperation;
		}

		private List<int> FindAndMapEquipmentConfiguration(Implement cdfImplement, Catalog catalog, Context context)
		{
			DeviceElement adaptImplement = _implementMapper.Map(cdfImplement, catalog, context);
			// Takes the first catalog configuration whose device element id matches. If that
			// configuration is not an ImplementConfiguration, or none exists, null is passed on to
			// the equipment configuration mapper.
			ImplementConfiguration implementConfiguration = FindImplementConfig(adaptImplement.Id.ReferenceId, catalog);

			// can be null in tests on implements
			DefinedTypeValue hitchType = cdfImplement.ImplementDefinition?.ImplementSettings?.HitchType;
			
			EquipmentConfiguration equipmentConfiguration = _equipmentConfigurationMapper.Map(hitchType, implementConfiguration, catalog);
			// A null equipment configuration yields an empty id list rather than null.
			if (equipmentConfiguration != null)
			{
				return new List<int> { equipmentConfiguration.Id.ReferenceId };
			}
			return new List<int>();
		}

		private ImplementConfiguration FindImplementConfig(int implementId, Catalog catalog)
		{
			return catalog.DeviceElementConfigurations.FirstOrDefault(x => x.DeviceElementId == implementId) as ImplementConfiguration;
		}
	}
}
