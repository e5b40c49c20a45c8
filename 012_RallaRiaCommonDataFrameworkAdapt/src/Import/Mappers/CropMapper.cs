/*
 * Builds a client crop from an ADAPT crop, passing the reference weight and standard payable
 * moisture through the injected number mapper. The parameterless constructor supplies a default
 * VariableNumberMapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class CropMapper : ICropMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public CropMapper() : this(new VariableNumberMapper())
        {
        }

        public CropMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public Crop Map(AgGateway.ADAPT.ApplicationDataModel.Products.Crop crop)
        {
            if (crop == null) return null;

            var weight = _variableNumberMapper.Map(crop.ReferenceWeight);

            // Id and LegacyId are fixed constants rather than values taken from the ADAPT crop, so
            // every imported crop starts with the same two values.
            var importedCrop = new Crop
            {
                Id = 0,
                Name = crop.Name,
                Weight = weight,
                StandardPayableMoisture = _variableNumberMapper.Map(crop.StandardPayableMoisture),
                LegacyId = -1
            };
            return importedCrop;
        }
    }
}
