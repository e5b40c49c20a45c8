/*
 * Produces ADAPT Connectors that tie a machine or implement configuration to a hitch point, one
 * connector per configuration reference id in the catalog. Both public overloads follow the same
 * steps. They return null for a null configuration and return the existing connector for that id.
 * Otherwise they create a connector, optionally create its HitchPoint, and add both to the
 * catalog.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ConnectorMapper : IConnectorMapper
    {
        private readonly IHitchTypeConverter _hitchTypeConverter;

        public ConnectorMapper()
            : this(new HitchTypeConverter())
        {
        }

        public ConnectorMapper(IHitchTypeConverter hitchTypeConverter)
        {
            _hitchTypeConverter = hitchTypeConverter;
        }

        public Connector Map(Catalog catalog, DefinedTypeValue hitchType, MachineConfiguration machineConfiguration)
        {
            if (machineConfiguration == null)
            {
                return null;
            }

            // The lookup key is the configuration's ReferenceId; if two catalog connectors share
            // it, Single throws InvalidOperationException.
            if (catalog.Connectors.Select(x => x.DeviceConfigurationId).Contains(machineConfiguration.Id.ReferenceId))
            {
                return catalog.Connectors.Single(x => x.DeviceConfigurationId == machineConfiguration.Id.ReferenceId);
            }

            var connector = new Connector
            {
                DeviceConfigurationId = machineConfiguration.Id.ReferenceId,
                HitchPointId = FindAndMapHitchPoint(catalog, hitchType)
            };

            catalog.AddToCollection(connector);

            return connector;
        }

        public Connector Map(Catalog catalog, DefinedTypeValue hitchType, ImplementConfiguration implementConfiguration)
        {
            if (implementConfiguration == null)
            {
                return null;
            }

            if (catalog.Connectors.Select(x => x.DeviceConfigurationId).Contains(implementConfiguration.Id.ReferenceId))
            {
                return
                    catalog.Connectors.Single(x => x.DeviceConfigurationId == implementConfiguration.Id.ReferenceId);
            }

            var connector = new Connector
            {
                DeviceConfigurationId = implementConfiguration.Id.ReferenceId,
                HitchPointId = FindAndMapHitchPoint(catalog, hitchType)
            };

            catalog.AddToCollection(connector);

            return connector;
        }

        /// <summary>
        /// Each call with a non-null hitch type adds a new HitchPoint, even when an earlier
        /// connector has the same converted type. A null hitch type adds nothing and returns 0,
        /// which becomes the connector's HitchPointId.
        /// </summary>
        private int FindAndMapHitchPoint(Catalog catalog, DefinedTypeValue hitchType)
        {
            if (hitchType == null)
            {
                return 0;
            }

            var hitchPoint = new HitchPoint
            {
                HitchTypeEnum = _hitchTypeConverter.Convert(hitchType)
            };

            catalog.AddToCollection(hitchPoint);

            return hitchPoint.Id.ReferenceId;
        }
    }
}
