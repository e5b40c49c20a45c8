// Stands in for ModernHttpClient's NativeMessageHandler, which hands requests to the phone's
// native HTTP stack. Here the requests go through .NET's own HttpClientHandler.
using System.Net.Http;

namespace ModernHttpClient
{
    /// <summary>
    /// Message handler for HttpClient; sends through the managed HTTP stack.
    /// </summary>
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
