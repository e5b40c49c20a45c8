using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    /// <summary>
    /// Finds the built-in product, implement, machine and crop types that exchange data names.
    /// Device classifications are matched by member code, then by member name; products by their
    /// category; crops by their long id, then by name.
    /// </summary>
    public class OutOfBoxDataConverter : IOutOfBoxDataConverter
    {
        private const string CarrierName = "Carrier";
        private const string ManureName = "Manure";
        private const string FertilizerName = "Fertilizer";
        private const string UnknownName = "Unknown";

        private readonly ICropMapper _cropMapper;

        public OutOfBoxDataConverter() : this(new CropMapper())
        {
        }

        public OutOfBoxDataConverter(ICropMapper cropMapper)
        {
            _cropMapper = cropMapper;
        }

        /// <summary>
        /// Fertilizers are looked up in the fertilizer types and every other product in the
        /// chemical types. A carrier gives the carrier type; a product whose category has no
        /// built-in type gives the plain type of its list (Fertilizer, or Unknown for the others),
        /// so every mapped chemical and fertilizer has a type.
        /// </summary>
        public CDF.ProductType ConvertProductType(Product product, bool isCarrier = false)
        {
            if (product == null)
            {
                return null;
            }

            var isFertilizer = product is FertilizerProduct || product.ProductType == ProductTypeEnum.Fertilizer;
            var productTypes = isFertilizer ? OutOfBoxData.FertilizerTypes : OutOfBoxData.ChemicalTypes;

            string name;
            if (isCarrier)
            {
                name = CarrierName;
            }
            else if ((product as FertilizerProduct)?.IsManure == true)
            {
                name = ManureName;
            }
            else
            {
                name = GetCategoryName(product.Category);
            }

            return productTypes.FirstOrDefault(x => x.Name == name)
                ?? productTypes.FirstOrDefault(x => x.Name == (isFertilizer ? FertilizerName : UnknownName));
        }

        public CDF.ImplementType ConvertImplementType(EnumeratedValue deviceElementType)
        {
            return FindEquipmentType(deviceElementType, OutOfBoxData.ImplementTypes);
        }

        public CDF.MachineType ConvertMachineType(EnumeratedValue deviceElementType)
        {
            return FindEquipmentType(deviceElementType, OutOfBoxData.MachineTypes);
        }

        /// <summary>
        /// A crop that is not built in is mapped as a crop of its own.
        /// </summary>
        public CDF.Crop ConvertCrop(Crop crop)
        {
            if (crop == null)
            {
                return null;
            }

            CDF.Crop outOfBoxCrop = null;
            if (crop.Id.UniqueIds.Any(x => x.IdType == IdTypeEnum.LongInt))
            {
                var id = crop.Id.FindRallaRiaLongId();
                outOfBoxCrop = OutOfBoxData.Crops.FirstOrDefault(x => x.Id == id);
            }

            return outOfBoxCrop
                ?? OutOfBoxData.Crops.FirstOrDefault(x => string.Equals(x.Name, crop.Name, StringComparison.OrdinalIgnoreCase))
                ?? _cropMapper.Map(crop);
        }

        private static T FindEquipmentType<T>(EnumeratedValue deviceElementType, List<T> equipmentTypes) where T : CDF.EquipmentType
        {
            var member = deviceElementType?.Value;
            if (member == null)
            {
                return null;
            }

            return equipmentTypes.FirstOrDefault(x => x.ReferenceId == member.Code)
                ?? equipmentTypes.FirstOrDefault(x => string.Equals(x.Name, member.Value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The names are those of the built-in product types.
        /// </summary>
        private static string GetCategoryName(CategoryEnum category)
        {
            switch (category)
            {
                case CategoryEnum.Additive:
                    return "Additive";
                case CategoryEnum.Carrier:
                    return CarrierName;
                case CategoryEnum.Fungicide:
                    return "Fungicide";
                case CategoryEnum.GrowthRegulator:
                    return "Growth Regulator";
                case CategoryEnum.Herbicide:
                    return "Herbicide";
                case CategoryEnum.Insecticide:
                    return "Insecticide";
                case CategoryEnum.Manure:
                    return ManureName;
                case CategoryEnum.NitrogenStabilizer:
                    return "Nitrogen Stabilizer";
                default:
                    return null;
            }
        }
    }
}
