/*
 * Sends one table's entries to and from an HTTP service through the invoker passed to the
 * constructor, and turns each response into a result object. Reads send the caller's row version
 * as a base64 sys_row_version header and stream the JSON body into a list of entries, sync points
 * or deletes. Writes send the item as UTF-8 JSON: POST to the collection, PUT to collection/id, or
 * DELETE to collection/id. A non-success status never throws in these methods; it yields an empty
 * list or a result that carries the status code. Every request is sent with
 * CancellationToken.None, so none can be cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Mitevex.Core.DataModel;
using Newtonsoft.Json;
using CalraTro.Models;
namespace CalraTro
{
    /// <summary>
    /// Client that exchanges the entries of a table with the service.
    /// </summary>
    public class ServiceClient<T>:IServiceClient<T>
        where T : IDataModel
    {
        /// <summary>
        /// Supplies the collection path and the per-item row id used to build every request URI.
        /// </summary>
        private Table<T> Table;

        /// <summary>
        /// Every request in this class goes through this invoker, which is set once in the
        /// constructor.
        /// </summary>
        private HttpMessageInvoker Client
        {
            get;
            set;
        }

        public ServiceClient(Table<T> table, HttpMessageInvoker client)
        {
           
            this.Client = client;
            this.Table = table;
        }

        /// <summary>
        /// Fetches the table's entries relative to rowVersion; for example, eight bytes become a
        /// twelve-character base64 header value.
        /// </summary>
        public async Task<GetEntitiesResult<T>> GetEntriesAsync(byte[] rowVersion)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, Table.Collection))
            {
                request.Headers.Add("sys_row_version", Convert.ToBase64String(rowVersion));
                using (HttpResponseMessage response = await Client.SendAsync(request, System.Threading.CancellationToken.None))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // Keeps an eight-byte buffer as the server row version when the response
                        // has no sys_row_version header.
                        byte[] serverSyncRowVersion = new byte[8];
                        var pair = response.Headers.FirstOrDefault(x => x.Key == "sys_row_version");
                        // KeyValuePair is a struct, so FirstOrDefault returns a default pair with
                        // a null key when no header matches; comparing against default detects
                        // that case.
                        if (!pair.Equals(default(KeyValuePair<string, IEnumerable<string>>)))
                        {
                            // Only the first value of the header is decoded.
                            serverSyncRowVersion = Convert.FromBase64String(pair.Value.First());
                        }
                        using (var content = await response.Content.ReadAsStreamAsync())
                        {
                            using (var stream = new StreamReader(content))
                            {

                                // Deserializes straight from the response stream rather than
                                // reading the whole body into a string first.
                                using (var reader = new JsonTextReader(stream))
                                {
                                    var serializer = new JsonSerializer();
                                    return new GetEntitiesResult<T>(serializer.Deserialize<List<T>>(reader), serverSyncRowVersion, typeof(T).Name);
                                }
                            }
                        }
                    }
                    string raw = await response.Content.ReadAsStringAsync();
                    // A failed request still returns a result: an empty list tagged with the
                    // entity type name but no server row version.
                    return new GetEntitiesResult<T>( new List<T>(), typeof(T).Name);
                }
            }
        }

        /// <summary>
        /// Replaces one entry at Collection/{row id}. On success the reported row version comes
        /// from the server's JSON copy. Otherwise it is the version the item already had, alongside
        /// the failing status.
        /// </summary>
        public async Task<UpdateEntityResult> UpdateEntryAsync(T item)
        {
            string uri = Table.Collection + string.Format("/{0}", Table.SysRowId(item));

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Put, uri))
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = await Client.SendAsync(request, System.Threading.CancellationToken.None))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        string raw = await response.Content.ReadAsStringAsync();
                        var actual = JsonConvert.DeserializeObject<T>(raw);

                        return new UpdateEntityResult(item.sys_row_id, actual.sys_row_version, response.StatusCode);
                    }

                    return new UpdateEntityResult(item.sys_row_id, item.sys_row_version, response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Creates an entry; on success the result holds the entity as deserialized from the
        /// response body, not the object that was sent.
        /// </summary>
        public async Task<AddEntityResult<T>> AddEntryAsync(T item)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Table.Collection))
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = await Client.SendAsync(request, System.Threading.CancellationToken.None))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        string raw = await response.Content.ReadAsStringAsync();
                        return new AddEntityResult<T>(JsonConvert.DeserializeObject<T>(raw), response.StatusCode);
                    }

                    return new AddEntityResult<T>(response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Only the status code is reported; any response body is ignored.
        /// </summary>
        public async Task<DeleteEntityResult> DeleteEntryAsync(Guid sysRowId)
        {
            string uri = Table.Collection + string.Format("/{0}", sysRowId);

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, uri))
            {
                using (HttpResponseMessage response = await Client.SendAsync(request, System.Threading.CancellationToken.None))
                {

                    return new DeleteEntityResult(response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Lists sync points from the fixed path Sync, which does not depend on the table's
        /// collection.
        /// </summary>
        public async Task<List<ServerSyncPoint>> GetServerSyncPointAsync(byte[] rowVersion)
        {
            return await this.GetServerSync<ServerSyncPoint>(rowVersion, "Sync");
        }

        public async Task<List<ServerSyncDelete>> GetServerSyncDeletesAsync(byte[] rowVersion)
        {
            // The path ends with the entity type name; for T named Order it is SyncDelete/Order.
            return await this.GetServerSync<ServerSyncDelete>(rowVersion, "SyncDelete/"+typeof(T).Name);
        }

        /// <summary>
        /// Shared GET for both sync lists: the same row-version header as GetEntriesAsync, and an
        /// empty list on any non-success status.
        /// </summary>
        private async Task<List<U>> GetServerSync<U>(byte[] rowVersion, string uri)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get,uri))
            {
                request.Headers.Add("sys_row_version", Convert.ToBase64String(rowVersion));
                using (HttpResponseMessage response = await Client.SendAsync(request, System.Threading.CancellationToken.None))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (var content = await response.Content.ReadAsStreamAsync())
                        {
                            using (var stream = new StreamReader(content))
                            {

                                using (var reader = new JsonTextReader(stream))
                                {
                                    var serializer = new JsonSerializer();
                                    return  serializer.Deserialize<List<U>>(reader);
                                }
                            }
                        }
                    }

                    return new List<U>();
                }
            }
        }
    }
}
