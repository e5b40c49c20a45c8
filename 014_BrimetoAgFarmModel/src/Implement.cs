/*
 * Keyed implement record: free-text layout, mount type and serial number, plus plain double width,
 * overlap, hitch distances, LROffset and LRDraft, each 0 until set.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Implement : BaseObject
    {
        public Implement(string key) : base(key) { }

        public string LayoutType { get; set; }

        public string MountType { get; set; }

        public double Width { get; set; }

        public double Overlap { get; set; }

        public double HitchtoBoom { get; set; }

        public double HitchtoDrag { get; set; }

        public double LROffset { get; set; }

        public double LRDraft { get; set; }

        public string SerialNumber { get; set; }
    }

}
