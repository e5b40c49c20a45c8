/*
 * Produces setup Chemical objects in two ways: from a variety through a VarietyMapper, or from a
 * protobuf chemical by copying fields of its crop input entity.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class ChemicalMapper : IChemicalMapper
    {
        private readonly VarietyMapper _varietyMapper;

        public ChemicalMapper()
        {
            _varietyMapper = new VarietyMapper();
        }

        public Chemical Map(CardModel.Models.Protobuf.Variety variety)
        {
            return _varietyMapper.Map<Chemical>(variety);
        }

        public Chemical Map(CardModel.Models.Protobuf.Chemical chemical)
        {
            var mappedChemical = new Chemical();
            // Guid.Parse throws if erid is null or not a GUID string, and a null chemical or
            // crop_input fails on the property access.
            mappedChemical.Id = Guid.Parse(chemical.crop_input.entity.erid);
            mappedChemical.Name = chemical.crop_input.entity.name;
            // The value is read as milliseconds since the Unix epoch; a missing value gives
            // DateTime.MinValue.
            mappedChemical.LastModified = UnixTimeConverter.Convert(chemical.crop_input.entity.last_modified);
            mappedChemical.SourceNode = chemical.crop_input.entity.source_node_erid;
            return mappedChemical;
        }
    }
}
