using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Web;
using System.Web.Http;
using DPLiteBackend;
using DPLiteDataLayer.Models;

namespace DPLite.Tests
{
    /// <summary>
    /// Sends requests to the server's controllers through its own Web API routes, signed in as a
    /// user, with the SharePoint stand-in's root under the test folder.
    /// </summary>
    internal static class TestServer
    {
        static TestServer()
        {
            // With an HttpContext set, Mono's System.Web reads every config section as a web
            // application would: its root is this folder, whose Web.config is the tests' App.config.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }

        public static string SharePoint => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharePoint");

        /// <summary>
        /// A fresh database and SharePoint folder
        /// </summary>
        public static void Reset()
        {
            TestDatabase.Use();
            if (Directory.Exists(SharePoint))
                Directory.Delete(SharePoint, true);
        }

        public static string Site(string path, params string[] files)
        {
            var folder = Path.Combine(SharePoint, "contoso.sharepoint.com", path);
            Directory.CreateDirectory(folder);
            foreach (var file in files)
                File.WriteAllText(Path.Combine(folder, file), file);
            return folder;
        }

        /// <summary>
        /// The Account whose job admin site is https://contoso.sharepoint.com/sites/jobs
        /// </summary>
        public static void AddAccount(LogLevel? level = null)
        {
            using (var db = new DPContext())
            {
                db.Accounts.Add(new Account
                {
                    ADTenant = "contoso.onmicrosoft.com",
                    SPTenant = "https://contoso.sharepoint.com/sites/jobs/_layouts/15/start.aspx",
                    ApplicationId = "11111111-2222-3333-4444-555555555555",
                    Certificate = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "account.pfx"))),
                    CertificatePassword = "secret",
                    LogLevel = level
                });
                db.SaveChanges();
            }
        }

        public static Tuple<HttpStatusCode, string> Send(string user, HttpMethod method, string url, string body = null)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/" + url, ""), new HttpResponse(TextWriter.Null));
            if (user != null)
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(user), new string[0]);
            var config = new HttpConfiguration { IncludeErrorDetailPolicy = IncludeErrorDetailPolicy.Always };
            WebApiConfig.Register(config);
            using (var server = new HttpServer(config))
            using (var client = new HttpClient(server))
            {
                var request = new HttpRequestMessage(method, "http://localhost/" + url);
                if (body != null)
                    request.Content = new StringContent(body);
                var response = client.SendAsync(request).Result;
                return Tuple.Create(response.StatusCode, response.Content?.ReadAsStringAsync().Result);
            }
        }

        public static string Get(string user, string url) => Send(user, HttpMethod.Get, url).Item2;

        public static string Post(string user, string url, string body) => Send(user, HttpMethod.Post, url, body).Item2;
    }
}
