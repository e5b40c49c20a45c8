/*
 * Handles account calls over HTTP: it signs in with a username and password, checks a stored
 * token, and opens connected-farm sessions. All of these share one HttpMessageInvoker. Each method
 * builds a request to a relative path and sends it without cancellation. It then turns the
 * response into a SyncResult: the deserialized body goes in Value on success, and the response
 * text plus a result code go in ErrorMessage and ResultCode on failure. Non-success statuses come
 * back as results, but no exception from sending or JSON parsing is caught here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CalraTro.Models;
using Newtonsoft.Json;

namespace CalraTro
{
    public class AccountManager
    {
        /// <summary>
        /// Supplied by the caller and never disposed by this class, so the caller keeps ownership
        /// and lifetime of the invoker.
        /// </summary>
        private HttpMessageInvoker _client;

        public AccountManager(HttpMessageInvoker client)
        {
            this._client = client;
        }

        /// <summary>
        /// Posts the credentials as JSON and reads the token from the Authorization response
        /// header, not from the body. A success response with the header and a non-null body gives
        /// Value with AccessToken filled in. Success with the header but a null body returns a
        /// result with no Value and the default code. Success without the header gives
        /// Unauthorized, and any non-success status gives Error.
        /// </summary>
        public async Task<SyncResult<AccountInfo>> GetAccessTokenAsync(string username, string password)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, "Account"))
            {
                var account = new
                {
                    Username = username,
                    Password = password,
                };

                request.Content = new StringContent(JsonConvert.SerializeObject(account), Encoding.UTF8, "application/json");
                using (var response = await this._client.SendAsync(request, CancellationToken.None))
                {
                    var result = new SyncResult<AccountInfo>();

                    if (response.IsSuccessStatusCode)
                    {
                        // Header has the auth token
                        var headers = response.Headers;
                        var header = headers.FirstOrDefault(x => x.Key == "Authorization");
                        // KeyValuePair is a struct, so FirstOrDefault returns a pair with a null
                        // Key and Value when no header matches. Comparing against that default is
                        // how a missing header is detected.
                        if (!header.Equals(default(KeyValuePair<string, IEnumerable<string>>)))
                        {
                            var content = await response.Content.ReadAsStringAsync();
                            var info = JsonConvert.DeserializeObject<AccountInfo>(content);
                            if (info != null)
                            {
                                // The auth header contains the auth type, like "Bearer" and then the actual value
                                var tokenValue = header.Value.First().Split(' ')[1];
                                // Only the part after the scheme is kept: a header value of
                                // "Bearer abc123" stores "abc123" as the token.
                                info.AccessToken = tokenValue;
                                result.Value = info;
                            }
                        }
                        else
                        {
                            // No header with token? send back bad credentials
                            var content = await response.Content.ReadAsStringAsync();
                            result.ErrorMessage = content;
                            result.ResultCode = SyncResultCode.Unauthorized;
                        }
                    }
                    else
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        result.ErrorMessage = content;
                        result.ResultCode = SyncResultCode.Error;
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Sends the token on a GET and treats any non-success status as Unauthorized, whatever the
        /// actual code. In that case ErrorMessage is left unset and the body is not read. On
        /// success Value is whatever the body deserializes to, which may be null.
        /// </summary>
        public async Task<SyncResult<AccountInfo>> ValidateAccessTokenAsync(string token)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get, "Account"))
            {
                // The stored token is sent back under the "SeldeTroMobile" scheme, not the scheme
                // it arrived with.
                request.Headers.Authorization =
                    new AuthenticationHeaderValue("SeldeTroMobile", token);

                using (var response = await this._client.SendAsync(request, CancellationToken.None))
                {
                    var result = new SyncResult<AccountInfo>();

                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        result.Value = JsonConvert.DeserializeObject<AccountInfo>(content);
                    }
                    else
                    {
                        result.ResultCode = SyncResultCode.Unauthorized;
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// With organizationId 0 the credentials are posted as JSON with the "LegacyFeatures"
        /// session type. With any other id the request goes to a URL with an orgId query and no
        /// body, so username and password are not sent. For example, 42 gives
        /// "ClientApplication/v1/UserSessions?orgId=42".
        /// </summary>
        public async Task<SyncResult<CFAccountInfo>> GetConnectedFarmAccessToken(string username, string password, uint organizationId = 0)
        {
            string endpoint = "ClientApplication/v1/UserSessions" + (organizationId != 0 ? "?orgId=" + organizationId : "");
            using (var request = new HttpRequestMessage(HttpMethod.Post, endpoint))
            {
                if (organizationId == 0)
                {
                    var account = new
                    {
                        Username = username,
                        Password = password,
                        ClientSessionType = "LegacyFeatures"
                    };
                    request.Content = new StringContent(JsonConvert.SerializeObject(account), Encoding.UTF8, "application/json");
                }

                using (var response = await this._client.SendAsync(request, CancellationToken.None))
                {
                    var result = new SyncResult<CFAccountInfo>();

                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        var cfres = JsonConvert.DeserializeObject<CFAccountInfo>(content);
                        // A body that deserializes to null leaves Value unset while ResultCode
                        // keeps its default, so callers should check Value as well as the code.
                        if (cfres != null)
                        {
                            result.Value = cfres; 
                        }
                    }
                    else
                    {
                        var content = await response.Content.ReadAsStringAsync(); 
                        result.ErrorMessage = content;
                        result.ResultCode = SyncResultCode.Error;
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// Exchanges a farm id for a connected-farm session with a GET. No credentials are attached
        /// to the request in this method.
        /// </summary>
        public async Task<SyncResult<CFAccountInfo>> GetConnectedFarmAccessToken(int farmId)
        {
            string endpoint = "SeldeTro/Exchange/ConnectedFarm/Mobile?farmId=" + farmId;
            using (var request = new HttpRequestMessage(HttpMethod.Get, endpoint))
            {
                using (var response = await this._client.SendAsync(request, CancellationToken.None))
                {
                    var result = new SyncResult<CFAccountInfo>();

                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        var cfres = JsonConvert.DeserializeObject<CFAccountInfo>(content);
                        if (cfres != null)
                        {
                            result.Value = cfres;
                        }
                    }
                    else
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        result.ErrorMessage = content;
                        result.ResultCode = SyncResultCode.Error;
                        // A 500 response is reported as NoActiveFarms instead of Error, and the
                        // body text is kept in ErrorMessage. Every other failure status stays
                        // Error.
                        if (response.StatusCode == HttpStatusCode.InternalServerError)
                        {
                            result.ResultCode = SyncResultCode.NoActiveFarms;
                        }
                    }

                    return result;
                }
            }
        }
    }
}
