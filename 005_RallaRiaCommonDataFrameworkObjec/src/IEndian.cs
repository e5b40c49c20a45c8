namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    /// <summary>
    /// Reports the byte order of this machine.
    /// </summary>
    public interface IEndian
    {
        Endian GetNativeEndian();
    }
}
