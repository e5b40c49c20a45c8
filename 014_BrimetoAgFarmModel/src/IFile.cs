using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// This is the interface that needs to be used for any Fieldware Farm to read in a farm.
    /// The summary is what developers should use in thier project.
    /// If a FAM file migrates to another version, the resulting farm stored in
    /// e.g. FAM /r25Version is assigned to the summary.
    /// </summary>
    public interface IFile
    {
        /// <summary>
        /// The name (MyFiles) of a file to show a user.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Property that lets the application know if its selected.
        /// (This will be internal to the Fieldware Farm Model system)
        /// </summary>
        bool IsSelected { get; set; }
        /// <summary>
        /// This is the Dictionary of specific type properties that the 
        /// Fieldware Farm product will select if its visible.
        /// (This will be internal to the Fieldware Farm Model system)
        /// </summary>
        IDictionary<string, object> Properties { get; }
        
    }
}
