/*
 * Exports implements into the ADAPT catalog as machine device elements, built either from a setup
 * implement or from a logged frame. Both paths look up an existing element by RallaRia id and a
 * Documentation context item. When none matches, they create and register one, then merge the
 * serial number and description into it. The implement path also sets the device model and passes
 * the element's reference id to the configuration mapper, whose result goes to the connector
 * mapper together with the hitch type. Everything accumulates in the shared catalog, so later
 * lookups see elements added by earlier calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using ImplementType = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementType;
using Implement = RallaRia.CommonDataFramework.ObjectModel.Setup.Implement;
using ImplementModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementModel;
using Frame = RallaRia.CommonDataFramework.ObjectModel.Log.Frame;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ImplementMapper : IImplementMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        /// <summary>
        /// Converts the implement type to a device classification for both mapping paths.
        /// </summary>
        private readonly IOutOfBoxConverter _implementTypeMapper;
        private readonly IImplementConfigurationMapper _implementConfigurationMapper;
        private readonly IConnectorMapper _connectorMapper;
        private readonly IValueMerger _valueMerger;

        /// <summary>
        /// Passes a default implementation of each collaborator to the injecting constructor below.
        /// </summary>
        public ImplementMapper() : this(
            new UniqueIdMapper(),
            new ImplementModelMapper(),
            new OutOfBoxConverter(),
            new ImplementConfigurationMapper(),
            new ConnectorMapper(),
            new ValueMerger())
        {
        }

        public ImplementMapper(
            IUniqueIdMapper uniqueIdMapper,
            IImplementModelMapper implementModelMapper,
            IOutOfBoxConverter implementTypeMapper,
            IImplementConfigurationMapper implementConfigurationMapper,
            IConnectorMapper connectorMapper,
            IValueMerger valueMerger)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _implementModelMapper = implementModelMapper;
            _implementTypeMapper = implementTypeMapper;
            _implementConfigurationMapper = implementConfigurationMapper;
            _connectorMapper = connectorMapper;
            _valueMerger = valueMerger;
        }

        public List<DeviceElement> Map(
            IEnumerable<Implement> cdfImplements,
            Catalog catalog,
            Context isSetupOrDoc)
        {
            // A null sequence yields null rather than an empty list, and each entry goes through
            // the single-implement overload, so null entries become null items.
            return cdfImplements?.Select(x => Map(x, catalog, isSetupOrDoc)).ToList();
        }

        /// <remarks>
        /// Since there is not equivalent concept for Job, the two implementation for frame and Operation will need to be tied to the same adapt equipment,
        /// but different ImplementConfigurations, which can be be linked back to the same Job by recording the source data uuids consistently.
        /// </remarks>
        public DeviceElement Map(Implement cdfImplement, Catalog catalog, Context isSetupOrDoc)
        {
            if (cdfImplement == null)
            {
                return null;
            }

            // The lookup matches an existing element only when it carries the Documentation
            // context item; otherwise a fresh element is created and registered below.
            var adaptImplement = FindDeviceElement(cdfImplement.Id, catalog);
            if (adaptImplement == null)
            {
                adaptImplement = CreateAdaptImplement(cdfImplement.Id, catalog, isSetupOrDoc);
                // Classification is set only on creation, so a reused element keeps the
                // classification it already has.
                adaptImplement.DeviceClassification = FindAndMapImplementType(cdfImplement.ImplementType);
            }

            // Serial number and description pass through the value merger on every call, so
            // repeated exports of the same implement combine with what the element already holds.
            adaptImplement.SerialNumber = _valueMerger.Merge(adaptImplement.SerialNumber, cdfImplement.SerialNumber);
            adaptImplement.Description = _valueMerger.Merge(adaptImplement.Description, cdfImplement.Name);
            // Unlike classification, the model id is reassigned on every call, and 0 is stored
            // when no model is mapped.
            adaptImplement.DeviceModelId = FindAndMapImplementModel(catalog, cdfImplement.ImplementModel) ?? 0;

            // The configuration is tied to the element through the element's reference id and is
            // used below only to attach the connector; it is not returned.
            var adaptImplementConfig = _implementConfigurationMapper.Map(catalog, cdfImplement.ImplementDefinition, cdfImplement, adaptImplement.Id.ReferenceId, isSetupOrDoc);

            // A missing definition or missing settings passes a null hitch type to the connector
            // mapper.
            var hitchType = cdfImplement.ImplementDefinition?.ImplementSettings?.HitchType;
            _connectorMapper.Map(catalog, hitchType, adaptImplementConfig);

            return adaptImplement;
        }

        public DeviceElement Map(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            var adaptImplement = FindDeviceElement(uniqueFrameId, catalog);
            if (adaptImplement == null)
            {
                // Frames are always created in Documentation context, which is the context the
                // lookup above matches.
                adaptImplement = CreateAdaptImplement(uniqueFrameId, catalog, Context.Documentation);
                // For frames the model is mapped only when the element is new, and the frame
                // overload of the model mapper creates a new device model on each call.
                adaptImplement.DeviceModelId = FindAndMapImplementModel(frame, uniqueFrameId, catalog) ?? 0;
                // An equipment type that is not an ImplementType reaches the converter as null
                // because of the as cast.
                adaptImplement.DeviceClassification = _implementTypeMapper.ConvertImplementType(frame.EquipmentType as ImplementType);
            }

            adaptImplement.SerialNumber = _valueMerger.Merge(adaptImplement.SerialNumber, frame.SerialNumber);
            adaptImplement.Description = _valueMerger.Merge(adaptImplement.Description, frame.Description);

            return adaptImplement;
        }

        private DeviceElement CreateAdaptImplement(Guid implementId, Catalog catalog, Context isSetupOrDoc)
        {
            var adaptImplement = new DeviceElement
            {
                DeviceElementType = DeviceElementTypeEnum.Machine,
                ContextItems = new List<ContextItem>
                {
                    new ContextItem {Code = ContextItemCodes.IsSetupOrDoc, Value = isSetupOrDoc.ToString()}
                }
            };
            adaptImplement.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(implementId));
            // Registering the element in the catalog before returning makes it visible to
            // FindDeviceElement on later calls.
            catalog.AddToCollection(adaptImplement);

            return adaptImplement;
        }

        private static DeviceElement FindDeviceElement(Guid uniqueFrameId, Catalog catalog)
        {
            // SingleOrDefault throws when two elements share the id and the Documentation tag, so
            // an id must appear at most once per context.
            return
                catalog.DeviceElements.SingleOrDefault(
                    x =>
                        x.Id.FindRallaRiaId() == uniqueFrameId && x.ContextItems.Any(ci =>
                            ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Documentation.ToString()));
        }

        private int? FindAndMapImplementModel(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            return _implementModelMapper.Map(frame, uniqueFrameId, catalog)?.Id.ReferenceId;
        }

        private int? FindAndMapImplementModel(Catalog catalog, ImplementModel implementModel)
        {
            return _implementModelMapper.Map(implementModel, catalog)?.Id.ReferenceId;
        }

        private EnumeratedValue FindAndMapImplementType(ImplementType implementType)
        {
            return _implementTypeMapper.ConvertImplementType(implementType);
        }
    }
}
