namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A kind of implement.
    /// </summary>
    public class ImplementType : EquipmentType
    {

    }
}
