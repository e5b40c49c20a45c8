/*
 * Abstracts URI-based transfers: downloading a resource to a file, and posting a string with or
 * without extra headers.
 */
using System;
using System.Collections.Specialized;

namespace RallaRia.Core.Web
{
    public interface IUriClient
    {
        void DownloadToFile(Uri uri, string filePath);
        string PostString(Uri uri, string response);
        string PostString(Uri uri, string response, NameValueCollection headerCollection);
    }
}
