/*
 * Reads an ISO task-data folder: ValidateFolder locates TaskData.xml at the top of the folder or
 * in a TASKDATA subfolder, loads it into a new IsoRepository and builds a file entry for each task
 * that TaskDataBaseFile.Create accepts, and ReadFiles then writes the repository and each selected
 * file into a Summary. The repository and reader settings pass through static TaskDataHelper
 * properties, so ValidateFolder must run first; without a loaded repository ReadFiles adds nothing
 * but still returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Shared;

namespace Brimeto.Ag.FarmModel.TaskData
{
    public class TaskDataReader : IReader, IFolderReader
    {
        TaskDataReaderSettings _readerSettings = new TaskDataReaderSettings();

        public TaskDataReader()
        {
            Files = new List<IFile>();
        }


        public IFolderReader ValidateFolder(string folder)
        {
            // Clears errors, files and the shared repository so a failed validation leaves no data
            // from an earlier folder behind.
            Debug.ClearErrors();
            Files.Clear();
            TaskDataHelper.IsoRepository = null;

            // The names are matched in any case (TaskData.xml, TASKDATA.XML), as on a
            // case-insensitive file system.
            var anyCase = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive };
            // EnumerateFiles yields an empty sequence when nothing matches, so the empty-string
            // fallback makes File.Exists false and moves on to the next lookup.
            var xmlFolder = Directory.EnumerateFiles(folder, "TaskData.xml", anyCase).FirstOrDefault() ?? string.Empty;
            if (!File.Exists(xmlFolder))
                xmlFolder = Directory.EnumerateDirectories(folder, "TASKDATA", anyCase).SelectMany(d => Directory.EnumerateFiles(d, "TaskData.xml", anyCase)).FirstOrDefault() ?? string.Empty;
            if (!File.Exists(xmlFolder))
                throw new Exception("TaskData.xml file is missing.");

            var xmlFile = new FileInfo(xmlFolder);
            if (xmlFile.Length <= 0)
                throw new Exception("TaskData.xml file is empty.");

            var xml = XDocument.Load(xmlFolder, LoadOptions.SetBaseUri);

            var repository = IsoRepository.Create(IsoRepository.GetRepositoryType(xml.Root));

            //make it available for all enumeration classes
            TaskDataHelper.IsoRepository = repository;
            repository.Load(xml.Root, true);

            //the repository should found duplicate time logs now.
            foreach (var isoTask in repository.Tasks)
            {
                // Tasks for which Create returns null are not listed.
                IFile file = TaskDataBaseFile.Create(isoTask);
                if (file != null)
                    Files.Add(file);
            }
            return this;
        }

        public string Context { get; set; }

        public string Folder { get; set; }

        public IList<IFile> Files { get; private set; }

        public Settings UserSettings
        {
            get { return this._readerSettings; }
        }

        public bool ReadFiles(Summary summary)
        {
            TaskDataHelper.ReaderSettings = _readerSettings;
            if (TaskDataHelper.IsoRepository != null)
            {
                //first we update the summary with the repository
                TaskDataHelper.IsoRepository.UpdateSummary(summary, this.Context);

                //read the file contents into the summary
                foreach (TaskDataBaseFile file in Files)
                    if (file.IsSelected)
                        file.Read(summary);

                summary.FinalizeSummary();
            }

            return true;
        }

        public List<string> GetErrors()
        {
            return Debug.GetErrors();
        }
    }
}
