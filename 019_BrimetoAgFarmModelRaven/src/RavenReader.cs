/*
 * Loads advanced.xml from a folder into a selected RavenFile, named from its JobName element and
 * tagged with its JobUUID. ReadFiles then reads every selected file into a Summary and finalizes
 * it. The constructor starts with no files, so ValidateFolder must run first.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.Raven
{
    // RavenReader is designed to parse the files in Raven folder. So far, it can only read the advanced.xml file

    public class RavenReader : IReader, IFolderReader
    {
        public RavenReader()
        {
            Files = new List<IFile>();
        }

        public IFolderReader ValidateFolder(string folder)
        {
            string fileName = Path.Combine(folder, "advanced.xml");
            // A folder without advanced.xml adds nothing and still returns this reader.
            if (File.Exists(fileName))
            {
                RavenFile file = new RavenFile(fileName);
                XDocument doc = XDocument.Load(fileName, LoadOptions.SetBaseUri);
                XElement xNode = doc.Root;

                // Falls back to the name RavenJob when the root has no JobName child.
                file.Name = xNode.Element(RavenXMLNodes.JobName) != null ? xNode.Element(RavenXMLNodes.JobName).Value : "RavenJob";
                file.IsSelected = true;

                if (xNode.Element(RavenXMLNodes.JobUUID) != null)
                {
                    file.Properties.Add("taskGuid", xNode.Element(RavenXMLNodes.JobUUID).Value);
                }

                Files.Add(file);
            }

            return this;
        }

        #region implement IReader
        public string Context { get; set; }

        public string Folder { get; set; }

        public IList<IFile> Files { get; private set; }

        public Settings UserSettings { get; private set; }

        public bool ReadFiles(Summary summary)
        {
            // Each entry is cast to RavenFile, so any other IFile in Files throws here.
            foreach (RavenFile dataFile in Files)
            {
                if (dataFile.IsSelected)
                {
                    dataFile.Read(summary);
                }
            }

            summary.FinalizeSummary();
            return true;
        }
        #endregion
    }
}
