/*
 * Fetches a URL with the given token as the Authorization header and returns the response body as
 * a stream. It returns null for an empty URL, a failed status, an empty body or any exception.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using ModernHttpClient;
using System.Net.Http.Headers;
using Xamarin.Forms;

namespace Mitevex.Core
{
    public class TAMImageDownloader
    {
        IFileSystemService dependency = DependencyService.Get<IFileSystemService>();
        public async Task<Stream> ImagePath(string url, string token)
        {
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    HttpClient _httpClient = new HttpClient(new NativeMessageHandler());
                    // The token is sent exactly as given, without header validation.
                    _httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", token);
                    HttpResponseMessage result = await _httpClient.GetAsync(url);
                    if (result.IsSuccessStatusCode)
                    {
                        var stream = await result.Content.ReadAsStreamAsync();
                        // If the stream does not support Length, the exception is caught below and
                        // null is returned.
                        if (stream != null && stream.Length > 0)
                        {
                            return stream;
                        }
                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
