/*
 * Section states with explicit values 0 to 3, so integer casts map predictably.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public enum AdaptSectionStates
    {
        Off = 0,
        On = 1,
        Error = 2,
        NotInstalled = 3
    }
}
