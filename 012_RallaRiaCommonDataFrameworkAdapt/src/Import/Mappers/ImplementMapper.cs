/*
 * Maps the ADAPT device elements of a catalog to setup Implement objects, one per element and in
 * input order. For each element it finds the device model and the first implement configuration in
 * the catalog, and converts the device classification once into an implement type. It then hands
 * the model and configuration to the injected model and definition mappers.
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
    public class ImplementMapper : IImplementMapper
    {
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IImplementDefinitionMapper _implementDefinitionMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        /// <summary>
        /// Uses the concrete model, definition and out-of-box implementations; the second
        /// constructor accepts substitutes.
        /// </summary>
        public ImplementMapper()
            : this(new ImplementModelMapper(), new ImplementDefinitionMapper(), new OutOfBoxDataConverter())
        {
        }

        public ImplementMapper(IImplementModelMapper implementModelMapper, IImplementDefinitionMapper implementDefinitionMapper, IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _implementModelMapper = implementModelMapper;
            _implementDefinitionMapper = implementDefinitionMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public List<Implement> Map(Catalog catalog, List<DeviceElement> implements)
        {
            // A null list gives an empty list, never null.
            if (implements == null)
                return new List<Implement>();

            return implements.Select(x => Map(catalog, x)).ToList();
        }

        private Implement Map(Catalog catalog, DeviceElement implement)
        {
            // SingleOrDefault throws if two models share the id; a missing model is passed to the
            // model mapper as null.
            var implementModel = catalog.DeviceModels.SingleOrDefault(x => x.Id.ReferenceId == implement.DeviceModelId);
            // Only ImplementConfiguration instances count, and if several match, the first in
            // catalog order is used. With none, the definition mapper receives null and returns
            // null.
            var implementConfiguration = catalog.DeviceElementConfigurations.FirstOrDefault(x => x.DeviceElementId == implement.Id.ReferenceId && x is ImplementConfiguration) as ImplementConfiguration;

            var modelImplementType = _outOfBoxDataConverter.ConvertImplementType(implement.DeviceClassification);

            var mappedImplementModel = _implementModelMapper.Map(implementModel, modelImplementType);

            // The converted type is written onto the mapped model as well as onto the Implement,
            // replacing whatever type the model mapper set, so both carry the same value.
            if (mappedImplementModel != null)
                mappedImplementModel.ImplementType = modelImplementType;

            return new Implement
                {
                    Id = implement.Id.FindRallaRiaId(),
                    Name = implement.Description,
                    ImplementDefinition = _implementDefinitionMapper.Map(catalog, implementConfiguration),
                    ImplementModel = mappedImplementModel,
                    ImplementType = modelImplementType,
                    SerialNumber = implement.SerialNumber
                };
        }
    }
}
