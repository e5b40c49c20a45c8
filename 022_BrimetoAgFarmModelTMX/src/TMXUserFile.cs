/*
 * Turns a user manifest into an Operator in the summary's operators, using only the Name and UUID
 * that the base constructor already read.
 */
using System;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXUserFile : TMXFile
    {
        public TMXUserFile(string fileName) : base(fileName)
        {
        }

        public override void Read(Summary summary)
        {
            try
            {
                using (var manifest = OpenManifest())
                {
                    var root = manifest.Document.Root;
                    var user = new Operator(this.UUID)
                    {
                        Name = this.Name,
                        Guid = this.UUID.ToGuid()                        
                    };

                    summary.Operators.Add(user);
                }
            }
            catch (Exception e)
            {
                // Logs the failure with the path trimmed to start at "AgData", then rethrows so
                // the caller still sees it.
                var idx = this.FileName.IndexOf("AgData", 0, StringComparison.InvariantCultureIgnoreCase);
                summary.LogMessages.Add(new LogMessage { StatusCode = StatusCode.Error, Message = "There was an error processing the .agu file", FileName = this.FileName.Substring(Math.Max(idx, 0)), Exception = e });
                throw;
            }
        }
    }
}
