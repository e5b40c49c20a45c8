/*
 * Converts ADAPT equipment configurations into framework Frame objects. Each connector found for
 * the configurations is matched to its device element configuration in the catalog. That
 * configuration then goes to the machine frame mapper or the implement frame mapper, depending on
 * its runtime type. A connector whose configuration is neither kind maps to null and is dropped,
 * so the result can hold fewer frames than there are connectors.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FrameMapper : IFrameMapper
    {
        private readonly IMachineFrameMapper _machineFrameMapper;
        private readonly IImplementFrameMapper _implementFrameMapper;

        /// <summary>
        /// Wires in the concrete machine and implement mappers; the second constructor lets callers
        /// inject their own.
        /// </summary>
        public FrameMapper()
            : this(new MachineFrameMapper(), new ImplementFrameMapper())
        {
        }

        public FrameMapper(IMachineFrameMapper machineFrameMapper, IImplementFrameMapper implementFrameMapper)
        {
            _machineFrameMapper = machineFrameMapper;
            _implementFrameMapper = implementFrameMapper;
        }

        public List<Frame> Map(Catalog catalog, List<EquipmentConfiguration> equipmentConfigurations)
        {
            // A null list gives an empty list, never null, so callers can enumerate the result
            // directly.
            if (equipmentConfigurations == null) return new List<Frame>();

            // The null filter removes connectors that Map(Catalog, Connector) could not resolve to
            // a machine or implement configuration.
            return equipmentConfigurations.GetConnectors(catalog).Select(x => Map(catalog, x)).Where(x => x != null).ToList();
        }

        private Frame Map(Catalog catalog, Connector connector)
        {
            // The lookup compares the connector's DeviceConfigurationId with each configuration's
            // ReferenceId. No match yields null and falls through to the null return. More than
            // one match makes SingleOrDefault throw InvalidOperationException.
            var deviceConfiguration =
                catalog.DeviceElementConfigurations.SingleOrDefault(x => connector.DeviceConfigurationId == x.Id.ReferenceId);
            var machineConfigurations = deviceConfiguration as MachineConfiguration;
            var implementConfigurations = deviceConfiguration as ImplementConfiguration;

            if (machineConfigurations != null)
            {
                return _machineFrameMapper.Map(catalog, machineConfigurations);
            }
            if (implementConfigurations != null)
            {
                return _implementFrameMapper.Map(catalog, implementConfigurations);
            }

            // This null is discarded by the public Map, so it never reaches callers.
            return null;
        }
    }
}
