/*
 * Turns device elements into Machine objects one at a time. The list overload calls the
 * single-element overload for each item. The machine type comes from the injected converter's
 * lookup of the element's device classification.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Maps each device element to one Machine, with its type taken from the device
    /// classification.
    /// </summary>
    public class MachineMapper : IMachineMapper
    {
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        /// <summary>
        /// The parameterless constructor uses an OutOfBoxDataConverter, which builds its own
        /// CropMapper.
        /// </summary>
        public MachineMapper()
            : this(new OutOfBoxDataConverter())
        {
        }

        public MachineMapper(IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public List<Machine> Map(Catalog catalog, List<DeviceElement> deviceElements)
        {
            // A null list yields an empty list, never null.
            if (deviceElements == null)
                return new List<Machine>();

            // Order is kept, and a null entry in the input becomes a null entry in the result, so
            // both lists have the same count.
            return deviceElements.Select(x => Map(catalog, x)).ToList();
        }

        /// <summary>
        /// A null element gives null.
        /// </summary>
        public Machine Map(Catalog catalog, DeviceElement deviceElement)
        {
            if (deviceElement == null)
                return null;

            // With the default converter, a missing classification or one that matches no built-in
            // machine type leaves MachineType null, and the machine is still created.
            return new Machine
                {
                    Id = deviceElement.Id.FindRallaRiaId(),
                    Name = deviceElement.Description,
                    MachineType = _outOfBoxDataConverter.ConvertMachineType(deviceElement.DeviceClassification),
                    SerialNumber = deviceElement.SerialNumber
                };
        }
    }
}
