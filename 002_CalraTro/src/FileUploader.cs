/*
 * Base for uploaders that send locally stored files to a server. Subclasses supply the file type,
 * the pending count and the upload loop, and share the database, HTTP invoker and base path set
 * once in the constructor. GetFolderPath maps a stored file path onto the current base path, and
 * RemoveEmptyFolder uses it to delete a folder that no longer holds files.
 */
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using CalraTro.Models;
using FileInfo = CalraTro.Models.FileInfo;
using PCLStorage;
using System.IO;
using System.Net.Http;
using System.Linq;
using System.Threading.Tasks;

namespace CalraTro
{
    public abstract class FileUploader : IFileUploader
    {
        protected IDatabase _db;
        protected HttpMessageInvoker _client;
        protected string _basePath;

        public abstract string FileType { get; }
        public abstract int GetPendingUploadCount();
        public abstract Task<FileSyncCount> UploadFilesAsync(System.IProgress<int> progress);
       
        public FileUploader(IDatabase db, HttpMessageInvoker client, string basePath)
        {       
            _db = db; 
            _client = client;
            _basePath = basePath;
        }


        /// <summary>
        /// If the stored directory contains the root folder name, the part before it is replaced
        /// with the part of _basePath before that name's last occurrence. For example, root "R",
        /// stored "/old/R/a/x.jpg" and base "/new/R" give "/new/" combined with "R/a". Otherwise
        /// the directory is returned as it is. _basePath must contain the root name.
        /// </summary>
        protected string GetFolderPath(FileInfo fileInfo)
        {
            string folder = Path.GetDirectoryName(fileInfo.FileName);
            int index = folder.IndexOf(ViewModelBag.ROOT_FOLDER_NAME);

            if (index != -1) {
                string folderPath = folder.Substring(index);
                folder = Path.Combine(_basePath.Substring(0, _basePath.LastIndexOf(ViewModelBag.ROOT_FOLDER_NAME)), folderPath);
            }
            return folder;
        }

        /// <summary>
        /// A folder that is not found is skipped. The folder is deleted only when its file list is
        /// empty.
        /// </summary>
        protected async Task RemoveEmptyFolder(FileInfo fileInfo)
        {
            string folder = GetFolderPath(fileInfo);

            var folderObject = await FileSystem.Current.GetFolderFromPathAsync(folder);
            if (folderObject != null)
            {
                var files = await folderObject.GetFilesAsync();
                if (files.Count <= 0)
                {
                    await folderObject.DeleteAsync();
                }
            }
        }
    }
}
