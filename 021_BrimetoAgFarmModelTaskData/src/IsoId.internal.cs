/*
 * Adds string Id and Name properties to the ISO XML element base.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class IsoIdXmlElement : IsoXmlElement
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
