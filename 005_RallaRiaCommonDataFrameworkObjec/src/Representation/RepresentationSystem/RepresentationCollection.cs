using System;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// The members of a representation, looked up by domain id or by domain tag.
    /// </summary>
    public class RepresentationCollection<T> : KeyedList<T> where T : class
    {
        public RepresentationCollection(Func<T, string> keySelector, Func<T, int?> tagSelector)
            : base(keySelector, tagSelector)
        {
        }
    }
}
