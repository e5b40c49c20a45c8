/*
 * Turns a list of protobuf frames into a setup Machine. The single machine frame supplies the
 * identity, name, serial number, timestamp and an optional turn radius. Every implement frame
 * becomes an implement type listed under the machine type. Equipment types get display names from
 * one shared table and fixed GUIDs from two separate tables, one for machine types and one for
 * implement types, each with its own fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using Machine = RallaRia.CommonDataFramework.ObjectModel.Setup.Machine;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IIdGenerator _idGenerator;

        public MachineMapper() : this(new IdGenerator())
        {
        }

        public MachineMapper(IIdGenerator idGenerator)
        {
            _idGenerator = idGenerator;
        }

        public Machine Map(List<ProtoFrame> frames)
        {
            // SingleOrDefault throws InvalidOperationException when more than one frame is a
            // machine frame; with zero machine frames it gives null.
            var machineFrame = frames
                .SingleOrDefault(x => x.frame_type == EFrameType.FT_MACHINE);

            // If frame isn't there or there's not the necessary id/serial number, return null
            if (machineFrame == null || (machineFrame.serial_number == null && machineFrame.machine == null))
            {
                // Without a serial number or a machine entity there is nothing to build an Id
                // from, so no machine is produced.
                return null;
            }

            var implementFrames = frames
                .Where(x => x.frame_type == EFrameType.FT_IMPLEMENT)
                .ToList();

            // With a machine entity, its erid is parsed as the Id (Guid.Parse throws on a
            // malformed value) and the model becomes the name. Without one, the Id comes from the
            // generator fed the serial number, and the serial number also serves as the name.
            var machine = new Machine
            {
                Id = machineFrame.machine == null ? _idGenerator.Generate(machineFrame.serial_number) : Guid.Parse(machineFrame.machine.entity.erid),
                Active = true,
                LastModified = UnixTimeConverter.Convert(machineFrame.last_modified_date),
                MachineDefinition = GetMachineDefinition(machineFrame),
                MachineType = GetMachineType(machineFrame, implementFrames),
                Name = machineFrame.machine == null ? machineFrame.serial_number : machineFrame.model,
                SerialNumber = machineFrame.serial_number
            };
            
            return machine;
        }

        private MachineType GetMachineType(ProtoFrame machineFrame, List<ProtoFrame> implementFrames)
        {
            // Requires equipment_type to have a value, since Nullable.Value throws
            // InvalidOperationException otherwise. Id and StringGuid carry the same GUID, the
            // second as text.
            var outOfBoxId = GetOutOfBoxID(machineFrame.equipment_type.Value);

            // ToList forces the lazy implement enumeration here, so an implement frame without
            // equipment_type throws during Map and not later.
            var machineType = new MachineType()
            {
                Active = true,
                Name = GetName(machineFrame.equipment_type.Value),
                LastModified = UnixTimeConverter.Convert(machineFrame.last_modified_date),
                StringGuid = outOfBoxId.ToString(),
                Id = outOfBoxId,
                ImplementTypes = GetImplementTypes(implementFrames).ToList(),
                ReferenceIdSpecified = false
            };

            return machineType;
        }

        private IEnumerable<ImplementType> GetImplementTypes(List<ProtoFrame> implementFrames)
        {
            foreach (var implementFrame in implementFrames)
            {
                // Implement types use their own GUID table, so one equipment type can get a
                // different Id here than as a machine type; ET_SPRAYER, for example, maps to
                // different GUIDs in the two tables.
                var outOfBoxId = GetImplementOutOfBoxID(implementFrame.equipment_type.Value);

                var implementType = new ImplementType
                {
                    Name = GetName(implementFrame.equipment_type.Value),
                    Id = outOfBoxId,
                    LastModified = UnixTimeConverter.Convert(implementFrame.last_modified_date),
                    StringGuid = outOfBoxId.ToString(),
                    Active = true,
                    ReferenceIdSpecified = false
                };

                // Yields one implement type per implement frame in frame order, with no merging of
                // frames that share an equipment type.
                yield return implementType;
            }
        }

        private MachineDefinition GetMachineDefinition(ProtoFrame machineFrame)
        {
            // Make sure we have data
            if (!machineFrame.turn_radius.HasValue)
            {
                // A machine frame without a turn radius gets no machine definition at all, not an
                // empty one.
                return null;
            }

            // The raw turn radius is wrapped as a variable number in millimetres under the machine
            // turn radius representation.
            var machineDefinition = new MachineDefinition
            {
                MachineAutomationSettings = new MachineAutomationSettings
                {
                    TurnRadius = new Representation.RepresentationSystem.VariableNumber(Representation.RepresentationSystem.RepresentationInstanceList.vrMachineTurnRadius.DomainId, "mm", machineFrame.turn_radius.Value)
                }
            };

            return machineDefinition;
        }

        private string GetName(EEquipmentType value)
        {
            string text;

            // Shared by machine and implement types; any value not listed here becomes "Unknown".
            switch (value)
            {
                case EEquipmentType.ET_COMBINE:
                    text = "Combine";
                    break;
                case EEquipmentType.ET_COTTON_HARVESTER:
                    text = "Cotton Harvester";
                    break;
                case EEquipmentType.ET_FORAGE_HARVESTER:
                    text = "Forage Harvester";
                    break;
                case EEquipmentType.ET_SPRAYER:
                    text = "Sprayer";
                    break;
                case EEquipmentType.ET_TRACTOR:
                    text = "Tractor";
                    break;
                case EEquipmentType.ET_OTHER:
                    text = "Other";
                    break;
                case EEquipmentType.ET_BALER:
                    text = "Baler";
                    break;
                case EEquipmentType.ET_PLANTER:
                    text = "Planter";
                    break;
                case EEquipmentType.ET_ROW_CROP_TRACTOR:
                    text = "Row Crop Tractor";
                    break;
                case EEquipmentType.ET_SEEDER:
                    text = "Seeder";
                    break;
                case EEquipmentType.ET_TILLAGE:
                    text = "Tillage";
                    break;
                case EEquipmentType.ET_UNDEFINED_EQUIPMENT:
                    text = "Undefined Equipment";
                    break;

                // Default
                default:
                    text = "Unknown";
                    break;
            }

            return text;
        }

        /// <summary>
        /// Returns the out-of-box guid for an implement of a given type
        /// </summary>
        /// <param name="type">Implement type</param>
        /// <returns>Out-of-box guid</returns>
        private static Guid GetImplementOutOfBoxID(EEquipmentType type)
        {
            // Covers baler, other, planter, row crop tractor, seeder, sprayer, tillage, undefined
            // and cotton harvester. Anything else, such as ET_COMBINE or ET_TRACTOR, falls through
            // to the same GUID as ET_UNDEFINED_EQUIPMENT.
            switch (type)
            {
                case EEquipmentType.ET_BALER:
                    return new Guid("{bc43b404-cc50-41bf-9c44-a675545f72a1}");
                case EEquipmentType.ET_OTHER:
                    return new Guid("{bcb321b9-521d-4761-9e64-f59816a2ab6b}");
                case EEquipmentType.ET_PLANTER:
                    return new Guid("{da444c99-a25f-4a8e-99b0-925b4071c601}");
                case EEquipmentType.ET_ROW_CROP_TRACTOR:
                    return new Guid("{d2b57f21-0410-4a57-91b5-5f81c1189465}");
                case EEquipmentType.ET_SEEDER:
                    return new Guid("{c19852e3-5acd-43bd-aa6f-8e536ce55275}");
                case EEquipmentType.ET_SPRAYER:
                    return new Guid("{a29fb2e7-c75d-4521-91fa-c9a4311c5f53}");
                case EEquipmentType.ET_TILLAGE:
                    return new Guid("{cd805caf-9b07-4943-8ddb-4d46fe4a306a}");
                case EEquipmentType.ET_UNDEFINED_EQUIPMENT:
                    return new Guid("{392661ef-7ad2-46fc-aca8-1786e2c839a0}");
                case EEquipmentType.ET_COTTON_HARVESTER:
                    return new Guid("{770a906d-84e4-4977-b444-3b6a76054152}");
            }

            return new Guid("{392661ef-7ad2-46fc-aca8-1786e2c839a0}");
        }

        /// <summary>
        /// Returns the out-of-box guid given a type
        /// </summary>
        /// <param name="type">Machine type</param>
        /// <returns>Out-of-box guid</returns>
        private static Guid GetOutOfBoxID(EEquipmentType type)
        {
            // Only six machine types have their own GUID. The rest, such as ET_PLANTER or
            // ET_TILLAGE, fall through to the same GUID as ET_OTHER, so those machines share one
            // machine type Id while GetName still gives them different names.
            switch (type)
            {
                case EEquipmentType.ET_COMBINE:
                    return new Guid("{d8dce5b0-cc8d-4c34-afac-27d93793bd86}");
                case EEquipmentType.ET_COTTON_HARVESTER:
                    return new Guid("{574705bc-c7d5-4a07-9501-5515d02268ec}");
                case EEquipmentType.ET_FORAGE_HARVESTER:
                    return new Guid("{99edf0e0-4abb-42d3-9798-327439a39c38}");
                case EEquipmentType.ET_SPRAYER:
                    return new Guid("{6cf945ec-9e62-4bcc-a402-41d917bd906c}");
                case EEquipmentType.ET_TRACTOR:
                    return new Guid("{82115264-9385-460c-bfbe-177a59445fd9}");
                case EEquipmentType.ET_OTHER:
                    return new Guid("{502355a9-53fa-4b08-99e6-ec1f5aefab31}");
            }

            return new Guid("{502355a9-53fa-4b08-99e6-ec1f5aefab31}");
        }
    }
}
