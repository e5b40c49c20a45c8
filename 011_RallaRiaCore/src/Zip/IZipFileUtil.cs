/*
 * Offers one-call zip extraction and compression, each with an optional password.
 */
namespace RallaRia.Core.Zip
{
    public interface IZipFileUtil
    {
        /// <summary>
        /// Default arguments are compiled into each caller, so changing them requires rebuilding
        /// the callers.
        /// </summary>
        int ExtractAll(string zipFilePath, bool overwrite = true, string password = null);
        int ExtractAll(string zipFilePath, string extractionDir, bool overwrite = true, string password = null);
        string Compress(string zipFilePath, string zipFileContentpath, string password = null);
    }
}
