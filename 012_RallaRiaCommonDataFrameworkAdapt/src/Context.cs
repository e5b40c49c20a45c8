namespace RallaRia.CommonDataFramework.AdaptMapper
{
    /// <summary>
    /// Tells whether an exported item comes from the setup model or from documentation; its name is
    /// stored in the IsSetupOrDoc context item.
    /// </summary>
    public enum Context
    {
        Setup,
        Documentation
    }
}
