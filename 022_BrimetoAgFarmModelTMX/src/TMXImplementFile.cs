/*
 * Reads an implement manifest into one Implement and adds it to the summary's implements. Name and
 * UUID come from the base constructor, and the layout and dimensions come from root values.
 */
using System;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXImplementFile : TMXFile
    {
        public TMXImplementFile(string fileName) : base(fileName)
        {
        }
        public override void Read(Summary summary)
        {
            try
            {
                using (var manifest = OpenManifest())
                {
                    var root = manifest.Document.Root;
                    var implement = new Implement(this.UUID)
                    {
                        Name = this.Name,
                        Guid = this.UUID.ToGuid(),
                        LayoutType = _xml.GetValue(root, ElementNames.LAYOUTTYPE),
                        MountType = _xml.GetValue(root, ElementNames.MOUNTTYPE),
                        Width = _xml.GetValue(root, ElementNames.WIDTH).ToDouble(),
                        Overlap = _xml.GetValue(root, ElementNames.OVERLAP).ToDouble(),
                        HitchtoBoom = _xml.GetValue(root, ElementNames.HITCHTOBOOM).ToDouble(),
                        HitchtoDrag = _xml.GetValue(root, ElementNames.HITCHTODRAG).ToDouble(),
                        LROffset = _xml.GetValue(root, ElementNames.LEFTRIGHTOFFSET).ToDouble(),
                        LRDraft = _xml.GetValue(root, ElementNames.LEFTRIGHTDRAFT).ToDouble(),
                    };

                    summary.Implements.Add(implement);
                }
            }
            catch(Exception e)
            {
                // As in the other readers, the path is trimmed to start at "AgData", the error is
                // logged, and then it is rethrown.
                var idx = this.FileName.IndexOf("AgData", 0, StringComparison.InvariantCultureIgnoreCase);
                summary.LogMessages.Add(new LogMessage { StatusCode = StatusCode.Error, Message = "There was an error processing the .agi file", FileName = this.FileName.Substring(Math.Max(idx, 0)), Exception = e });
                throw;
            }
        }
    }
}
