// Stand-in for Azure Resource Manager (ARM), which cannot be had here: a small HTTP server on
// 127.0.0.1 answering the ARM REST calls that the deploy wizard makes. Resources are kept in memory,
// seeded from a JSON file of subscriptions, locations and existing resources:
//   { "subscriptions": [ { "subscriptionId", "displayName" } ], "locations": [ { "name", "displayName" } ],
//     "resources": [ { "id", "name", "type", "location", "properties", ... } ] }
// Bearer tokens are not checked. Usage: AzureResourceManager.exe PORT [SEED]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AzureResourceManager
{
    public class ArmServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject seed;
        private readonly Dictionary<string, JObject> resources = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);

        public ArmServer(int port, string seedJson)
        {
            seed = JObject.Parse(seedJson);
            foreach (JObject resource in seed["resources"] ?? new JArray())
                resources[(string)resource["id"]] = resource;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static void Main(string[] args)
        {
            var seedFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            using (var server = new ArmServer(int.Parse(args[0]), File.ReadAllText(seedFile)))
            {
                server.Log = Console.Out;
                server.Start();
                Console.WriteLine($"Azure Resource Manager stand-in on http://127.0.0.1:{args[0]}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// The resources held now, by id
        /// </summary>
        public Dictionary<string, JObject> Resources => resources;

        /// <summary>
        /// Where each request is written
        /// </summary>
        public TextWriter Log { get; set; } = TextWriter.Null;

        public void Start()
        {
            listener.Start();
            Accept();
        }

        private void Accept()
        {
            listener.BeginGetContext(result =>
            {
                HttpListenerContext context;
                try
                {
                    context = listener.EndGetContext(result);
                }
                catch (Exception)
                {
                    return; // closed
                }
                Accept();
                Serve(context);
            }, null);
        }

        private void Serve(HttpListenerContext context)
        {
            int status;
            JToken answer;
            try
            {
                var request = context.Request;
                var body = new StreamReader(request.InputStream).ReadToEnd();
                Log.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery}");
                // Only the path is read here. The query string is ignored, including the
                // api-version parameter, which real Resource Manager requires on every call and
                // rejects when missing.
                lock (resources)
                    (status, answer) = Answer(request.HttpMethod, request.Url.AbsolutePath.TrimEnd('/'), body == "" ? null : JObject.Parse(body));
            }
            catch (Exception e)
            {
                (status, answer) = Error(400, "BadRequest", e.Message);
            }
            var bytes = Encoding.UTF8.GetBytes(answer.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private (int, JToken) Answer(string method, string path, JObject body)
        {
            var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var last = segments.Last().ToLowerInvariant();
            if (method == "GET" && path == "/subscriptions")
                return (200, new JObject { ["value"] = seed["subscriptions"] });
            if (method == "GET" && last == "locations" && segments.Length == 3)
                return (200, new JObject { ["value"] = seed["locations"] });
            if (method == "POST" && last == "checknameavailability")
            {
                var type = (string)body["type"];
                var taken = NameTaken(type, (string)body["name"]);
                var reason = taken ? "AlreadyExists" : null;
                var message = taken ? $"The name '{body["name"]}' is already in use." : null;
                return (200, type.StartsWith("Microsoft.Web", StringComparison.OrdinalIgnoreCase)
                    ? new JObject { ["nameAvailable"] = !taken, ["reason"] = reason, ["message"] = message }
                    : new JObject { ["name"] = body["name"], ["available"] = !taken, ["reason"] = reason, ["message"] = message });
            }
            if (method == "PUT" || method == "PATCH")
                return Write(method, path, segments, body);
            if (method == "POST" && last == "list")
                return (200, resources.TryGetValue(Parent(path), out var config) ? config : new JObject { ["properties"] = new JObject() });
            if (method == "GET" && resources.TryGetValue(path, out var found))
                return (200, found);
            if (method == "GET" && segments.Length % 2 == 1)
                return (200, new JObject { ["value"] = new JArray(resources.Values.Where(r => Parent((string)r["id"]).Equals(path, StringComparison.OrdinalIgnoreCase))) });
            return Error(404, "ResourceNotFound", $"The resource '{path}' was not found.");
        }

        /// <summary>
        /// PUT writes a resource anew, PATCH merges into it. The parent resource (or resource group)
        /// must exist, globally named resources must have a free name, and a system-assigned
        /// identity gets a principal id.
        /// </summary>
        private (int, JToken) Write(string method, string path, string[] segments, JObject body)
        {
            var providers = Array.FindIndex(segments, s => s.Equals("providers", StringComparison.OrdinalIgnoreCase));
            var parent = segments.Length <= 4 ? null
                : "/" + string.Join("/", segments.Take(segments.Length - providers > 4 ? segments.Length - 2 : 4));
            if (parent != null && !resources.ContainsKey(parent))
                return Error(404, "ParentResourceNotFound", $"The parent resource '{parent}' was not found.");
            var type = providers < 0 ? "Microsoft.Resources/resourceGroups"
                : segments[providers + 1] + string.Concat(segments.Skip(providers + 2).Where((s, i) => i % 2 == 0).Select(s => "/" + s));
            var name = segments.Last();
            if (!resources.TryGetValue(path, out var resource) || method == "PUT")
            {
                if (resource == null && GloballyNamed.Contains(type) && NameTaken(type, name))
                    return Error(409, "NameAlreadyExists", $"The name '{name}' is already in use.");
                resource = new JObject();
            }
            resource.Merge(body);
            resource["id"] = path;
            resource["name"] = name;
            resource["type"] = type;
            if ((string)resource["identity"]?["type"] == "SystemAssigned" && resource["identity"]["principalId"] == null)
            {
                // This stub gives each resource fresh random principal and tenant ids. Real
                // Resource Manager takes the principal id from the identity service and returns
                // the directory's own tenant id, which is the same for every resource in that
                // directory.
                resource["identity"]["principalId"] = Guid.NewGuid().ToString();
                resource["identity"]["tenantId"] = Guid.NewGuid().ToString();
            }
            resources[path] = resource;
            // Every write finishes at once and answers 200 with the whole resource. Real Resource
            // Manager may answer 201 for a newly created resource, or 202 with an operation to
            // poll for long-running ones.
            return (200, resource);
        }

        private bool NameTaken(string type, string name) => resources.Values.Any(r =>
            string.Equals((string)r["type"], type, StringComparison.OrdinalIgnoreCase) && string.Equals((string)r["name"], name, StringComparison.OrdinalIgnoreCase));

        private static readonly string[] GloballyNamed = { "Microsoft.Sql/servers", "Microsoft.Web/sites" };

        private static string Parent(string id) => id.Substring(0, id.LastIndexOf('/'));

        private static (int, JToken) Error(int status, string code, string message)
            => (status, new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } });

        public void Dispose() => listener.Close();
    }
}
