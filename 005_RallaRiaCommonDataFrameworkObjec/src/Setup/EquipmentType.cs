namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A kind of machine or implement.
    /// </summary>
    public class EquipmentType : UniqueReferenceEntity
    {

    }
}
