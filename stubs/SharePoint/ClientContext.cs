// Stand-in for Microsoft.SharePoint.Client.ClientContext (SharePoint Online's client object model,
// not served here; SharePoint Online cannot be had). Each site is a folder under the root folder
// named by the app setting "SharePointStandInRoot" (relative paths start at the application's
// folder): https://host/sites/a is <root>/host/sites/a. What is asked is queued, and ExecuteQuery
// applies it to those folders.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext : IDisposable
    {
        private readonly List<Action> pending = new List<Action>();

        public ClientContext(string webFullUrl)
        {
            Url = webFullUrl;
            var root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SharePointStandInRoot"] ?? "SharePoint");
            var uri = new Uri(webFullUrl);
            HostFolder = Path.Combine(root, uri.Host);
            Web = new Web(this, MapPath(Uri.UnescapeDataString(uri.AbsolutePath)));
        }

        public string Url { get; }

        public Web Web { get; }

        internal string HostFolder { get; }

        /// <summary>
        /// Server-relative urls ("/sites/a/Docs") start at the host; others at the web.
        /// </summary>
        internal string MapPath(string url, string webFolder = null)
        {
            var relative = url.Trim('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(url.StartsWith("/") || webFolder == null ? HostFolder : webFolder, relative);
        }

        public void Load<T>(T clientObject, params Expression<Func<T, object>>[] retrievals) where T : ClientObject
        {
            Enqueue(clientObject.Refresh);
        }

        internal void Enqueue(Action action) => pending.Add(action);

        public void ExecuteQuery()
        {
            var actions = pending.ToArray();
            pending.Clear();
            foreach (var action in actions)
                action();
        }

        public Task ExecuteQueryAsync()
        {
            ExecuteQuery();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// An object that ClientContext.Load fills from disk.
    /// </summary>
    public abstract class ClientObject
    {
        protected ClientObject(ClientContext context, string path)
        {
            Context = context;
            Path = path;
        }

        public ClientContext Context { get; }

        internal string Path { get; }

        internal virtual void Refresh()
        {
            if (!Directory.Exists(Path))
                throw new ServerException($"{GetType().Name} not found: {Path}");
        }

        public void DeleteObject()
        {
            Context.Enqueue(() =>
            {
                Refresh();
                Delete();
            });
        }

        internal virtual void Delete() => Directory.Delete(Path, true);
    }

    public class ServerException : Exception
    {
        public ServerException(string message) : base(message)
        {
        }
    }
}
