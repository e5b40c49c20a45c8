/*
 * Scans a card folder for TMX files by extension and reads them into a Summary. ValidateFolder
 * must run before ReadFiles. It resolves the AgData folder, collects resource files into private
 * lists, and then collects tasks, which need the fields already collected so each task can be
 * linked to its field by UUID. Only tasks are exposed through Files and marked selected. ReadFiles
 * reads fields, vehicles, implements and materials, then the selected tasks, and finally completes
 * the summary.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXReader : IReader, IFolderReader
    {
        /// <summary>
        /// Per-type resource lists filled by ValidateFolder; Files receives tasks only, so
        /// resources are reachable only through these lists.
        /// </summary>
        private IList<TMXFile> _fields = new List<TMXFile>();
        private IList<TMXFile> _vehicles = new List<TMXFile>();
        private IList<TMXFile> _implements = new List<TMXFile>();
        private IList<TMXFile> _materials = new List<TMXFile>();
        private IList<TMXFile> _users = new List<TMXFile>();

        public TMXReader()
        {
            Files = new List<IFile>();
        }

        /// <summary>
        /// Each call searches again and appends to the lists without clearing them.
        /// </summary>
        public IFolderReader ValidateFolder(string folder)
        {
            // Folder must be set before any Validate step, because GetFiles searches it.
            Folder = ReaderUtilities.BuildCardPath(folder, "AgData");

            // Fields are collected before tasks because ValidateTasks looks up each task's field
            // in _fields.
            ValidateFields();
            ValidateVehicles();
            ValidateImplements();
            ValidateMaterials();
            ValidateUsers();
            ValidateTasks();

            return this;
        }

        #region Private Methods
        private string[] GetFiles(string searchPattern)
        {
            // Searches all subfolders; Directory.GetFiles throws when Folder does not exist.
            return Directory.GetFiles(Folder, searchPattern, SearchOption.AllDirectories);
        }

        private void ValidateFields()
        {
            string[] fileNames = GetFiles("*.agf");
            foreach (string fileName in fileNames)
            {
                TMXFile file = TMXFile.Create(fileName, TMXFileType.FIELD);
                // A null from Create skips the file without any log entry; the other Validate
                // methods do the same.
                if (file != null) { _fields.Add(file); }
            }
        }

        private void ValidateVehicles()
        {
            string[] fileNames = GetFiles("*.agv");
            foreach (string fileName in fileNames)
            {
                TMXFile file = TMXFile.Create(fileName, TMXFileType.VEHICLE);
                if (file != null) { _vehicles.Add(file); }
            }
        }

        private void ValidateImplements()
        {
            string[] fileNames = GetFiles("*.agi");
            foreach (string fileName in fileNames)
            {
                TMXFile file = TMXFile.Create(fileName, TMXFileType.IMPLEMENT);
                if (file != null) { _implements.Add(file); }
            }
        }

        private void ValidateMaterials()
        {
            string[] fileNames = GetFiles("*.agm");
            foreach (string fileName in fileNames)
            {
                TMXFile file = TMXFile.Create(fileName, TMXFileType.MATERIAL);
                if (file != null) { _materials.Add(file); }
            }
        }

        private void ValidateUsers()
        {
            string[] fileNames = GetFiles("*.agu");
            foreach (string fileName in fileNames)
            {
                TMXFile file = TMXFile.Create(fileName, TMXFileType.USER);
                if (file != null) { _users.Add(file); }
            }
        }

        private void ValidateTasks()
        {
            string[] fileNames = GetFiles("*.agt");
            foreach (string fileName in fileNames)
            {
                TMXFile file = TMXFile.Create(fileName, TMXFileType.TASK);
                if (file != null) 
                {
                    // Tasks start selected, so ReadFiles reads each one unless IsSelected is
                    // cleared on its entry in Files.
                    file.IsSelected = true;
                    // The cast assumes Create returns a TMXTaskFile for TASK; any other type
                    // throws InvalidCastException.
                    TMXTaskFile task = (TMXTaskFile)file;
                    // With no field of matching UUID, SetProperties receives null; if several
                    // fields share a UUID, the first collected wins.
                    task.SetProperties((TMXFieldFile)_fields.FirstOrDefault(o => o.UUID == task.FieldUUID));

                    Files.Add(file); 
                }
            }
        }
        #endregion

        #region Public Properties
        public string Context { get; set; }
        public string Folder { get; private set; }
        public IList<IFile> Files { get; private set; }
        public Settings UserSettings { get; private set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Resources go into the summary before any task is read. The method always returns true,
        /// and an exception from any Read escapes it, leaving the summary partly filled and
        /// unfinalized.
        /// </summary>
        public bool ReadFiles(Summary summary)
        {
            //Read: fields, vehilces, implements, materials
            ReadResources(summary, _fields);
            ReadResources(summary, _vehicles);
            ReadResources(summary, _implements);
            ReadResources(summary, _materials);

            //Read: tasks
            foreach (TMXFile task in Files)
            {
                if (task.IsSelected) 
                {
                    task.Read(summary); 
                }
            }

            //this is to complete any remaining information in the summary
            summary.FinalizeSummary();

            return true;
        }
        #endregion

        #region Private Methods
        private void ReadResources(Summary summary, IEnumerable<TMXFile> files)
        {
            foreach (TMXFile file in files)
            {
                // No per-file error handling: the first file whose Read throws stops the loop.
                file.Read(summary);
            }
        }
        #endregion
    }

}
