namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// This is the interface that a class must adhere to for the reader interface
    /// to a Fieldware application.  After the Summary is complete, the Reader
    /// will be closed so if a dataset false goes away, dataset will have to call 
    /// CopyFrom on SampleBuilder.
    /// </summary>
    public interface IReader
    {
        /// <summary>
        /// This method will determine if a method will determine if the folder is valid.
        /// After this is called, the Summary property should be set.
        /// If replaceExisting is set to true, it will replace the method and
        /// summary property.  If its false, no action.
        /// </summary>
        /// <param name="folder">The folder to the reader to check out</param>
        /// <returns>A file reader that fits our project, else, null</returns>
        IFolderReader ValidateFolder(string folder);
    }
}
