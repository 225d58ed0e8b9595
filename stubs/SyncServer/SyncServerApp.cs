// Stand-in for the Jalveren sync server (see Program.cs): its HTTP routes, the ones the phone's
// HttpSyncServices calls, each answered from the ServerStore.
using System;
using System.IO;
using System.Threading.Tasks;
using Jalveren.Core.Mobile;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Jalveren.SyncServer
{
    /// <summary>
    /// Builds and starts an ASP.NET Core app that hands every route to one shared ServerStore. The
    /// POST routes read the request body as text and deserialize it with Newtonsoft.Json, except
    /// the logs route, which passes the raw text on. They answer with the store's result serialized
    /// as JSON. The GET sync route returns the store's zip, or 404 when it gives null.
    /// </summary>
    public static class SyncServerApp
    {
        sealed class LoginRequest
        {
            public string Mobile;
            public string Pin;
        }

        sealed class Attachment
        {
            public string FileName;
            public string Content;
        }

        /// <summary>
        /// Starts the server on url (a port of 0 takes a free one; the running app's Urls tell
        /// which) with its store in dataDir, seeded from seed.json when dataDir holds none.
        /// </summary>
        public static WebApplication Start(string url, string dataDir)
        {
            var store = new ServerStore(dataDir, Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var builder = WebApplication.CreateBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(url);
            var app = builder.Build();

            app.MapPost("/api/login", async (HttpRequest request) =>
            {
                var login = await Read<LoginRequest>(request);
                return Json(store.Login(login.Mobile, login.Pin));
            });
            app.MapPost("/api/changepin", async (HttpRequest request) => Json(store.ChangePin(await Read<ChangePWInfo>(request))));
            app.MapGet("/api/sync/{scoutId}", (Guid scoutId, int since) =>
            {
                byte[] zip = store.Download(scoutId, since);
                return zip == null ? Results.NotFound() : Results.File(zip, "application/zip");
            });
            app.MapPost("/api/push", async (HttpRequest request) => Json(store.Push(await Read<MobilePush>(request))));
            app.MapPost("/api/attachments", async (HttpRequest request) =>
            {
                var attachment = await Read<Attachment>(request);
                return Json(store.SaveAttachment(attachment.FileName, Convert.FromBase64String(attachment.Content)));
            });
            app.MapPost("/api/logs", async (HttpRequest request) => Json(store.SaveLogs(await Body(request))));

            app.Start();
            return app;
        }

        static async Task<string> Body(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body))
            {
                return await reader.ReadToEndAsync();
            }
        }

        static async Task<T> Read<T>(HttpRequest request)
        {
            return JsonConvert.DeserializeObject<T>(await Body(request));
        }

        static IResult Json(object value)
        {
            return Results.Text(JsonConvert.SerializeObject(value), "application/json");
        }
    }
}
