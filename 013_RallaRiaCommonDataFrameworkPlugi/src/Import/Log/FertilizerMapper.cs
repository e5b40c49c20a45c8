/*
 * Produces object model fertilizers in one of two ways: from a protobuf variety through the shared
 * variety mapper, or from a protobuf fertilizer's crop input entity.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System;
    using ObjectModel.Setup;
    using CardModel.Models.Protobuf;

    public class FertilizerMapper : IFertilizerMapper
    {
        private readonly VarietyMapper _varietyMapper;

        public FertilizerMapper()
        {
            _varietyMapper = new VarietyMapper();
        }

        public ObjectModel.Setup.Fertilizer Map(Variety variety)
        {
            return _varietyMapper.Map<ObjectModel.Setup.Fertilizer>(variety);
        }

        public ObjectModel.Setup.Fertilizer Map(CardModel.Models.Protobuf.Fertilizer fertilizer)
        {
            if (fertilizer == null)
            {
                return null;
            }

            // All values come from crop_input.entity. The erid must be a GUID string, since
            // Guid.Parse throws on anything else, and last_modified goes through
            // UnixTimeConverter.
            var fertilizerResult = new ObjectModel.Setup.Fertilizer
            {
                Id = Guid.Parse(fertilizer.crop_input.entity.erid),
                Name = fertilizer.crop_input.entity.name,
                LastModified =
                    UnixTimeConverter.Convert(
                        fertilizer.crop_input.entity.last_modified),
                SourceNode = fertilizer.crop_input.entity.source_node_erid
            };

            return fertilizerResult;
        }
    }
}
