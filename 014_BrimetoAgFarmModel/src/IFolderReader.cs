using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// This is the interface that a file reader must adhere to.  ReadFiles is where the reader
    /// must load the file(s) in the folder and fill the summary object.
    /// Return true if the folder is valid or false if its invalid.
    /// </summary>
    public interface IFolderReader
    {
        /// <summary>
        /// IReader will set this once the folder is selected, and allow this file
        /// to decide its context.
        /// </summary>
        string Context { get; set; }
        /// <summary>
        /// The read-only folder
        /// </summary>
        string Folder { get; }
        /// <summary>
        /// A reader has the interface to include its appropriate user settings.
        /// This is a way to stop writers with similar data from storing redundant data (e.g. Raven has Converted Yield, Code 252, OSCO doesn't)
        /// </summary>
        Settings UserSettings { get; }
        /// <summary>
        /// This is the IEnumerable of files that the writer will use to list out files that
        /// can be read in.
        /// This would be a stream of farm.xml, dataset.xml, and nmea.log, for instance.
        /// </summary>
        IList<IFile> Files { get; }
        /// <summary>
        /// After the folder is validated, this is the method that will load up 
        /// the summary property
        /// </summary>
        /// <param name="summary">Empty summary to populate</param>
        /// <returns>true if the file is loaded</returns>
        bool ReadFiles(Summary summary);
    }
}
