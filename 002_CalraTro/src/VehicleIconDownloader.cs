/*
 * Downloads one icon over HTTP and writes it to a local file. DownloadFiles lowercases and adjusts
 * the icon path, appends it to IconServerUrl and sends a GET through the injected
 * HttpMessageInvoker. On a success status it makes sure the target folder exists, then overwrites
 * the file with the response body. It returns true only when the body was copied.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using PCLStorage;
using System.Threading;

namespace CalraTro
{
    public class VehicleIconDownloader
    {
        /// <summary>
        /// Supplied by the caller; this class sends through it but never disposes it.
        /// </summary>
        protected HttpMessageInvoker _client;

        /// <summary>
        /// Where the icons are served; the icon's path is appended.
        /// </summary>
        public string IconServerUrl { get; set; } = "https://www.icon-host.example/dist/assets";

        public VehicleIconDownloader(HttpMessageInvoker client)
        {
            _client = client;
        }

        public async Task<bool> DownloadFiles(int id, string path, string filepath)
        {
            bool targetModified = false;
            path = path.ToLowerInvariant();

            //Add "asset" identifier to the path to fix the broken icon paths
            if (path.StartsWith("/images/icons", StringComparison.OrdinalIgnoreCase))
            { 
                // For example, /Images/Icons/truck.png is lowercased to /images/icons/truck.png
                // and becomes /images/icons/asset/truck.png. Every occurrence of the prefix is
                // replaced.
                path = path.Replace("/images/icons", "/images/icons/asset");

            }

            // This is plain concatenation, so the path supplies its own leading slash.
            var url = IconServerUrl + path;

            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            using (var response = await _client.SendAsync(request, CancellationToken.None))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Reading the body starts here and is awaited only once the target file is
                    // open.
                    var streamTask = response.Content.ReadAsStreamAsync();
                    // create path
                    
                    var folderPath = filepath.Substring(0, filepath.LastIndexOf('/'));
                    // folderPath is everything before the last slash of filepath, so filepath must
                    // contain one. When the folder lookup returns null, the folder is created with
                    // System.IO and looked up again.
                    var folder = await FileSystem.Current.GetFolderFromPathAsync(folderPath);
                    if (folder == null)
                    {
                        System.IO.Directory.CreateDirectory(folderPath);
                        folder = await FileSystem.Current.GetFolderFromPathAsync(folderPath);
                    }

                    var folderExist = await folder.CheckExistsAsync(folderPath);
                    if (folderExist ==
                        ExistenceCheckResult.NotFound)
                    {
                        await
                            folder.CreateFolderAsync(folderPath,
                                CreationCollisionOption.OpenIfExists);
                    };

                    // ReplaceExisting overwrites any earlier copy of the icon.
                    var file =
                        await
                            folder.CreateFileAsync(filepath,
                                CreationCollisionOption.ReplaceExisting);

                    using (var target = await file.OpenAsync(FileAccess.ReadAndWrite))
                    {
                        // download and save file
                        using (var source = await streamTask)
                        {
                            await source.CopyToAsync(target);
                            targetModified = true;
                        }

                    }
                }
            }
            
            

            return targetModified;
        }
    }
}
