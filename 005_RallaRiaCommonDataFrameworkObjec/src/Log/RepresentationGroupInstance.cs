/*
 * Wraps one RepresentationGroupList value, fixed at construction because the setter is private, so
 * a group can be passed around as an object.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// A named representation group.
    /// </summary>
    public class RepresentationGroupInstance
    {
        public RepresentationGroupInstance(RepresentationGroupList representationGroupList)
        {
            RepresentationGroupList = representationGroupList;
        }

        public RepresentationGroupList RepresentationGroupList { get; private set; }
    }
}
