/*
 * Builds a machine Frame from an ADAPT MachineConfiguration by finding its device element and
 * device model in the catalog and pulling description, serial number, type, turn radius, axle
 * location and receiver offset from them. Configurations whose device element is marked as
 * setup-only produce null instead of a frame. The three injected helpers handle the offset, the
 * machine-type conversion and the number wrapping, and the parameterless constructor supplies the
 * default implementations.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class MachineFrameMapper : IMachineFrameMapper
	{
		private readonly IOffsetMapper _offsetMapper;
		private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;
		private readonly IVariableNumberMapper _variableNumberMapper;

		public MachineFrameMapper() : this(new OffsetMapper(), new OutOfBoxDataConverter(), new VariableNumberMapper())
		{
		}

		public MachineFrameMapper(IOffsetMapper offsetMapper, IOutOfBoxDataConverter outOfBoxDataConverter, IVariableNumberMapper variableNumberMapper)
		{
			_offsetMapper = offsetMapper;
			_outOfBoxDataConverter = outOfBoxDataConverter;
			_variableNumberMapper = variableNumberMapper;
		}

		/// <summary>
		/// Returns null when the related device element carries the setup/documentation context
		/// item set to Setup; otherwise a frame is returned even when no device element matches,
		/// with equipment fields left null and EquipmentId set to Guid.Empty.
		/// </summary>
		public Frame Map(Catalog catalog, MachineConfiguration machineConfiguration)
		{
			// SingleOrDefault yields null when no element matches but throws if two elements share
			// the same reference id.
			var relatedMachine = catalog.DeviceElements.SingleOrDefault(x => x.Id.ReferenceId == machineConfiguration.DeviceElementId);

			if (relatedMachine?.ContextItems?.FirstOrDefault(ci => ci.Code == ContextItemCodes.IsSetupOrDoc)?.Value == Context.Setup.ToString())
			{
				return null;
			}

			// The model lookup runs only when a machine was found, because its DeviceModelId is
			// the key.
			var relatedMachineModel = relatedMachine != null ? catalog.DeviceModels.SingleOrDefault(x => x.Id.ReferenceId == relatedMachine.DeviceModelId) : null;

			// The offset is mapped once and the same object is used as both ReceiverOffset and the
			// GPS offset below.
			var offset = _offsetMapper.Map(machineConfiguration);

			var frame = new Frame
			{
				Id = machineConfiguration.Id.FindRallaRiaLongId(),
				Description = relatedMachine?.Description,
				EquipmentId = relatedMachine?.Id.FindRallaRiaId() ?? Guid.Empty,
				EquipmentType = _outOfBoxDataConverter.ConvertMachineType(relatedMachine?.DeviceClassification),
				LastModified = machineConfiguration.TimeScopes.GetLastModified(),
				LastModifiedDate = machineConfiguration.TimeScopes.GetLastModified(),
				TurnRadius = CreateOffset(machineConfiguration, AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList.vrMachineTurnRadius.ToModelRepresentation()),
				FrameType = FrameType.MachineFrame,
				Model = relatedMachineModel?.Description,
				Name = relatedMachine?.Description,
				NonSteeringAxle = GetDefinedType(machineConfiguration.OriginAxleLocation),
				ReceiverOffset = offset,
				SerialNumber = relatedMachine?.SerialNumber,
			};

			// The GPS is attached after construction so that it can point back to the finished
			// frame.
			frame.GPS = new GPS {Frame = frame, GpsOffset = offset};

			return frame;
		}

		/// <summary>
		/// Reads the offset stored under the given representation from the configuration's offsets
		/// and wraps it through the variable number mapper.
		/// </summary>
		private VariableNumber CreateOffset(MachineConfiguration machineConfiguration, NumericRepresentation numericRepresentation)
		{
			var value = machineConfiguration.Offsets.GetOffset(numericRepresentation);
			return _variableNumberMapper.Map(value);
		}

		/// <summary>
		/// Only Front maps to the front axle; every other origin axle location, including any unset
		/// value, maps to the rear axle.
		/// </summary>
		private DefinedTypeValue GetDefinedType(OriginAxleLocationEnum originAxleLocation)
		{
			if (originAxleLocation == OriginAxleLocationEnum.Front)
			{
				return new DefinedTypeValue(RepresentationInstanceList.dtNonSteeringAxleLocation, DefinedTypeEnumerationInstanceList.dtiFrontAxle);
			}

			return new DefinedTypeValue(RepresentationInstanceList.dtNonSteeringAxleLocation, DefinedTypeEnumerationInstanceList.dtiRearAxle);
		}
	}
}
