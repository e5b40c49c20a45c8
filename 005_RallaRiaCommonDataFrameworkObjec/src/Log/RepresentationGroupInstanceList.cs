/*
 * Provides one shared, read-only RepresentationGroupInstance for each of the six
 * RepresentationGroupList values, built when the class is first used. Field names add an rg prefix
 * to the enum names. The instances hold only the enum value; the representations themselves come
 * from RepresentationGroups.GetGroup.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The representation groups by name.
    /// </summary>
    public static class RepresentationGroupInstanceList
    {
        /// <summary>
        /// readonly fixes only the field's reference. The instance's group stays fixed because of
        /// its private setter.
        /// </summary>
        public static readonly RepresentationGroupInstance rgHarvestSugar = new RepresentationGroupInstance(RepresentationGroupList.HarvestSugar);
        public static readonly RepresentationGroupInstance rgHarvestSPFH = new RepresentationGroupInstance(RepresentationGroupList.HarvestSPFH);
        public static readonly RepresentationGroupInstance rgHarvestCotton = new RepresentationGroupInstance(RepresentationGroupList.HarvestCotton);
        public static readonly RepresentationGroupInstance rgHarvestCombine = new RepresentationGroupInstance(RepresentationGroupList.HarvestCombine);
        public static readonly RepresentationGroupInstance rgSeedingMassData = new RepresentationGroupInstance(RepresentationGroupList.SeedingMassData);
        public static readonly RepresentationGroupInstance rgApplicationMassData = new RepresentationGroupInstance(RepresentationGroupList.ApplicationMassData);
    }
}
