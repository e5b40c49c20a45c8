namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// Settings a plug-in applies while it imports a card. DefaultSettings gives a new copy each
    /// time, so a caller may change it freely.
    /// </summary>
    public class ImportSettings
    {
        public static ImportSettings DefaultSettings
        {
            get { return new ImportSettings { EquipmentDynamicsSettings = EquipmentDynamicsSettings.DefaultSettings }; }
        }

        public EquipmentDynamicsSettings EquipmentDynamicsSettings { get; set; }

        public RallaRia.Representation.UnitSystem.UnitSystem UnitOfMeasureSystem { get; set; }
    }
}
