namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One value of a user-defined list.
    /// </summary>
    public class UserDefinedTypeInstance : UniqueReferenceEntity
    {

    }
}
