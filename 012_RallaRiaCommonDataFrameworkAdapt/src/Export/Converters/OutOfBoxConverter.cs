using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    /// <summary>
    /// Turns a machine or implement type into a device classification whose member code is the
    /// type's reference id and whose value is its name. A type from the built-in lists, found by id
    /// or by name, takes the built-in reference id.
    /// </summary>
    public class OutOfBoxConverter : IOutOfBoxConverter
    {
        public const string MachineTypeCode = "MachineType";
        public const string ImplementTypeCode = "ImplementType";

        public EnumeratedValue ConvertImplementType(ImplementType implementType)
        {
            return Convert(implementType, OutOfBoxData.ImplementTypes, ImplementTypeCode, "Implement type");
        }

        public EnumeratedValue ConvertMachineType(MachineType machineType)
        {
            return Convert(machineType, OutOfBoxData.MachineTypes, MachineTypeCode, "Machine type");
        }

        /// <summary>
        /// Converts each type; nothing is kept, as no catalog is given.
        /// </summary>
        public void ConvertMachineTypes(IEnumerable<MachineType> machineTypes)
        {
            if (machineTypes == null)
            {
                return;
            }
            foreach (var machineType in machineTypes)
            {
                ConvertMachineType(machineType);
            }
        }

        /// <summary>
        /// A null type gives null, so the device element is left unclassified.
        /// </summary>
        private static EnumeratedValue Convert<T>(T equipmentType, IEnumerable<T> outOfBoxTypes, string code, string description)
            where T : EquipmentType
        {
            if (equipmentType == null)
            {
                return null;
            }

            var outOfBoxType = outOfBoxTypes.FirstOrDefault(x => x.Id == equipmentType.Id)
                ?? outOfBoxTypes.FirstOrDefault(x => string.Equals(x.Name, equipmentType.Name, StringComparison.OrdinalIgnoreCase));

            return new EnumeratedValue
            {
                Representation = new EnumeratedRepresentation
                {
                    Code = code,
                    CodeSource = RepresentationCodeSourceEnum.ADAPTCatalog,
                    Description = description
                },
                Value = new EnumerationMember
                {
                    Code = outOfBoxType?.ReferenceId ?? equipmentType.ReferenceId ?? 0,
                    Value = outOfBoxType?.Name ?? equipmentType.Name
                }
            };
        }
    }
}
