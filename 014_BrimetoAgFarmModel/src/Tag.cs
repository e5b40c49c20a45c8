/*
 * A tag is a base object identified only by its key.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Tag : BaseObject
    {
        public Tag(string key) : base(key)
        {
        }
    }
}
