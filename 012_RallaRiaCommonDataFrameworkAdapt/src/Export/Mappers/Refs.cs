/*
 * Holds one settable integer named refs, with no other behaviour.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class Refs
    {
        public int refs { get; set; }
    }
}
