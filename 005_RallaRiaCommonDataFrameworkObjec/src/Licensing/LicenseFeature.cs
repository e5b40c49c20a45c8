namespace RallaRia.CommonDataFramework.ObjectModel.Licensing
{
    /// <summary>
    /// Features of the framework that need a licence.
    /// </summary>
    public enum LicenseFeature
    {
        LogImport
    }
}
