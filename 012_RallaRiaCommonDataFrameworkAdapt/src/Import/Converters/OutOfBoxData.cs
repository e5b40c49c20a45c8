/*
 * Holds built-in setup lists, deserialized once from embedded resources and exposed as static
 * lists.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    internal static class OutOfBoxData
    {
        /// <summary>
        /// Runs before first access to any member; if a resource fails to deserialize, every later
        /// access throws TypeInitializationException.
        /// </summary>
        static OutOfBoxData()
        {
            var serializer = new Serializer();
            MachineTypes = serializer.Deserialize<SetupModel>(Resources.OutOfBoxMachineTypes).MachineTypes;
            ImplementTypes = serializer.Deserialize<SetupModel>(Resources.OutOfBoxImplementTypes).ImplementTypes;
            // One product resource is deserialized once and feeds both the chemical and fertilizer
            // lists.
            var productTypes = serializer.Deserialize<SetupModel>(Resources.OutOfBoxProductTypes);
            ChemicalTypes = productTypes.ChemicalTypes;
            FertilizerTypes = productTypes.FertilizerTypes;
            Crops = serializer.Deserialize<SetupModel>(Resources.OutOfBoxCrops).Crops;
        }

        public static List<MachineType> MachineTypes { get; private set; }

        public static List<ImplementType> ImplementTypes { get; private set; }

        public static List<ProductType> ChemicalTypes { get; private set; }

        public static List<ProductType> FertilizerTypes { get; private set; }

        public static List<Crop> Crops { get; private set; }
    }
}
