using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// This is the interface for any file that wants to read Fieldware Farm.
    /// After you pass in a valid folder for a file type FromFolder.  The Settings
    /// should be set and the report value should be set for a pass to CreateReport.
    /// </summary>
    public interface IWriter
    {
        /// <summary>
        /// After construction, this is the application name that the writer
        /// is using.
        /// </summary>
        string Application { set; }
        /// <summary>
        /// After construction, this is the application version number that the writer
        /// is using.
        /// </summary>
        string ApplicationVersion { set; }
        /// <summary>
        /// IWriter will set this once the folder is selected, and allow this file
        /// to decide its context.
        /// </summary>
        string Context { set; }
        /// <summary>
        /// A writer has the interface to include its appropriate user settings.
        /// This is a way to stop writers with similar data from storing redundant data (e.g. Raven has Converted Yield, Code 252, OSCO doesn't)
        /// </summary>
        Settings UserSettings { get; }
        /// <summary>
        /// This method will take the summary and create files in a folder.  This folder
        /// must not have files created from this specific file format (e.g. SMS, field book).
        /// The Writer will create a folder specific to the file type that its loading, in adition,
        /// it should also write out log files that were included in the original file and add
        /// those as defined in the specification.
        /// </summary>
        /// <param name="summary">The summary object</param>
        /// <param name="folder">The folder used</param>
        void WriteFiles(Summary summary, string folder);
        /// <summary>
        /// This method will take the rx maps and create Rx files using the writer.
        /// </summary>
        /// <param name="rxMaps">The RxMaps containing use surface covering to use for Rx output</param>
        /// <param name="path">The folder used</param>
        void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, bool isMetric = true);
    }
}
