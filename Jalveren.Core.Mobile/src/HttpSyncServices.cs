using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;

[assembly: Dependency(typeof(Jalveren.Core.Mobile.HttpSyncServices))]

namespace Jalveren.Core.Mobile
{
    /// <summary>
    /// The ISyncServices the app resolves: an HTTP client of the server at the endpoint the scout
    /// typed on the login page, which the callers pass in (the third argument of Login, the second
    /// of the others). Bodies and answers are Newtonsoft JSON, as in the sync zip; the download
    /// answers the zip's bytes. Routes, under {endpoint}/api/: POST login, POST changepin,
    /// GET sync/{scoutId}?since={epoch}, POST push, POST attachments, POST logs.
    /// </summary>
    public sealed partial class HttpSyncServices
    {
        static readonly HttpClient client = new HttpClient();

        static string Url(string endpoint, string route)
        {
            return endpoint.TrimEnd('/') + "/api/" + route;
        }

        static async Task<T> PostJson<T>(string endpoint, string route, object body)
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            using (var response = await client.PostAsync(Url(endpoint, route), content).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// syncType is the scout's id, storeType the endpoint, consultantId the server's stamp of
        /// the last sync (the server sends what changed since).
        /// </summary>
        public Task<byte[]> DownloadSyncables(string syncType, string storeType, int consultantId)
        {
            return client.GetByteArrayAsync(Url(storeType, "sync/" + Uri.EscapeDataString(syncType) + "?since=" + consultantId));
        }

        /// <summary>
        /// username is the scout's mobile, password the PIN, password2 the endpoint.
        /// </summary>
        public Task<ScoutLoginResponse> Login(string username, string password, string password2)
        {
            return Refused(PostJson<ScoutLoginResponse>(password2, "login", new { Mobile = username, Pin = password }));
        }

        public Task<ScoutLoginResponse> ChangePassword(ChangePWInfo changePWInfo)
        {
            return Refused(PostJson<ScoutLoginResponse>(changePWInfo.EndPoint, "changepin", changePWInfo));
        }

        /// <summary>
        /// The server's answer, or a refusal (Success false) when the request can't be made or the
        /// server can't be reached: an address that is no URI, no connection, a timeout.
        /// </summary>
        static async Task<ScoutLoginResponse> Refused(Task<ScoutLoginResponse> request)
        {
            try { return await request.ConfigureAwait(false); }
            catch (Exception e) when (e is UriFormatException || e is HttpRequestException || e is TaskCanceledException)
            {
                return new ScoutLoginResponse(false, null, null, Guid.Empty);
            }
        }

        /// <summary>
        /// sessionId is the endpoint.
        /// </summary>
        public Task<MobilePushResponse> Push(MobilePush mobilePush, string sessionId)
        {
            return PostJson<MobilePushResponse>(sessionId, "push", mobilePush);
        }

        /// <summary>
        /// Sends the picture named fileName from the camera's image folder, Base64, to the endpoint
        /// the second argument carries; answers the name the server stored it under.
        /// </summary>
        public Task<string> PushAttachment(string fileName, string base64Content)
        {
            string path = Path.Combine(DependencyService.Get<ICameraProvider>().ImageDirectory(), fileName);
            var attachment = new { FileName = fileName, Content = Convert.ToBase64String(File.ReadAllBytes(path)) };
            return PostJson<string>(base64Content, "attachments", attachment);
        }
    }
}
