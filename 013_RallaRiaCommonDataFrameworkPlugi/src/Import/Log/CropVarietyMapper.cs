/*
 * Turns a protobuf variety into a crop variety through a shared variety mapper, and can link the
 * result to a crop that was mapped separately.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using ObjectModel.Setup;
    using CardModel.Models.Protobuf;
    using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;

    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly VarietyMapper _varietyMapper;

        public CropVarietyMapper()
        {
            _varietyMapper = new VarietyMapper();
        }

        public CropVariety Map(Variety variety)
        {
            return _varietyMapper.Map<CropVariety>(variety);
        }

        /// <summary>
        /// Links the crop only when the variety names it. A crop_id of 7 with crop.Id 7 sets Crop,
        /// while crop.Id 8 or a null crop leaves the mapped result as it is.
        /// </summary>
        public CropVariety Map(Variety variety, Crop crop)
        {
            var cropVariety = _varietyMapper.Map<CropVariety>(variety);
            if (variety != null && crop != null && variety.crop_id == crop.Id)
            {
                cropVariety.Crop = crop;
            }

            return cropVariety;
        }
    }
}
