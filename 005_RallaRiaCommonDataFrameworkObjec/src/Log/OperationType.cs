/*
 * A closed set of operation kinds, held as static instances that each wrap a name. The constructor
 * is private, so no other instances can exist, and == compares by instance. IsApplicationOp,
 * IsHarvestOp and IsSeedingOp test a name prefix with ordinal comparison, so any new instance is
 * caught only if its name starts with Application, Harvesting or Planting. IsTillageOp and the two
 * forage checks match a single instance instead. ToString returns the name given at construction.
 */
using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The operation a working function performed. Names read from the general kind to the
    /// specific one (Harvesting, Seeding, Harvesting, GrainCrops), and the Is...Op checks test
    /// that general kind.
    /// </summary>
    public class OperationType
    {
        /// <summary>
        /// This and Miscellaneous pass none of the Is...Op checks.
        /// </summary>
        public static readonly OperationType UnspecifiedOperationType = new OperationType("UnspecifiedOperationType");
        public static readonly OperationType Miscellaneous = new OperationType("Miscellaneous");
        public static readonly OperationType Tillage = new OperationType("Tillage");
        public static readonly OperationType ApplicationFertilizingCropProtection = new OperationType("ApplicationFertilizingCropProtection");
        public static readonly OperationType ApplicationFertilizingCropProtectionMixture = new OperationType("ApplicationFertilizingCropProtectionMixture");
        public static readonly OperationType ApplicationFertilizingCropProtectionWithVariety = new OperationType("ApplicationFertilizingCropProtectionWithVariety");
        /// <summary>
        /// These names start with Harvesting, so all five, including the plain one, pass
        /// IsHarvestOp. None passes IsSeedingOp, because that check looks for Planting.
        /// </summary>
        public static readonly OperationType HarvestingSeedingHarvesting = new OperationType("HarvestingSeedingHarvesting");
        public static readonly OperationType HarvestingSeedingHarvestingCotton = new OperationType("HarvestingSeedingHarvestingCotton");
        public static readonly OperationType HarvestingSeedingHarvestingGrainCrops = new OperationType("HarvestingSeedingHarvestingGrainCrops");
        public static readonly OperationType HarvestingSeedingHarvestingHayAndForage = new OperationType("HarvestingSeedingHarvestingHayAndForage");
        public static readonly OperationType HarvestingSeedingHarvestingSugarBeet = new OperationType("HarvestingSeedingHarvestingSugarBeet");
        /// <summary>
        /// The three planting types start with Planting, so IsSeedingOp covers all of them.
        /// </summary>
        public static readonly OperationType PlantingSeedingPlanting = new OperationType("PlantingSeedingPlanting");
        public static readonly OperationType PlantingSeedingPlantingMixture = new OperationType("PlantingSeedingPlantingMixture");
        public static readonly OperationType PlantingSeedingPlantingWithVariety = new OperationType("PlantingSeedingPlantingWithVariety");

        /// <summary>
        /// The only state, fixed at construction.
        /// </summary>
        private readonly string _name;

        private OperationType(string name)
        {
            _name = name;
        }

        public bool IsApplicationOp()
        {
            // Ordinal, so the test is case-sensitive and ignores culture. Example:
            // ApplicationFertilizingCropProtectionMixture passes and Tillage does not.
            return _name.StartsWith("Application", StringComparison.Ordinal);
        }

        public bool IsHarvestOp()
        {
            return _name.StartsWith("Harvesting", StringComparison.Ordinal);
        }

        /// <summary>
        /// Forage harvesting (self-propelled forage harvester).
        /// </summary>
        public bool IsHarvestSPFHOp()
        {
            // Only the hay-and-forage instance passes; the other harvesting types pass IsHarvestOp
            // alone.
            return this == HarvestingSeedingHarvestingHayAndForage;
        }

        /// <summary>
        /// True for the one type that names forage harvesting specifically.
        /// </summary>
        public bool IsSPFHSpecifier()
        {
            // Gives the same answer as IsHarvestSPFHOp.
            return this == HarvestingSeedingHarvestingHayAndForage;
        }

        public bool IsSeedingOp()
        {
            return _name.StartsWith("Planting", StringComparison.Ordinal);
        }

        public bool IsTillageOp()
        {
            // An exact instance match, unlike the prefix checks.
            return this == Tillage;
        }

        public override string ToString()
        {
            // Returns the exact name passed in; for example, Tillage.ToString() is "Tillage".
            return _name;
        }
    }
}
