/*
 * Wraps the Azure Resource Manager REST calls the deploy wizard makes: it lists subscriptions,
 * resource groups, regions, SQL databases and web apps, checks whether names are free, and sends
 * any other request through SendAsync. SignInAsync must run first, since SendAsync puts the token
 * it stores into every request. Paths are relative, with no leading slash, so they resolve against
 * the base address. Every await uses ConfigureAwait(false), so continuations do not need the UI
 * thread, which the wizard's name checks block while they wait.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Azure.Core;
using Azure.Identity;
using Newtonsoft.Json.Linq;

namespace DeliverPointAzureDeploy;

/// <summary>
///  Azure Resource Manager REST calls, signed in through the Azure CLI's login.
/// </summary>
internal class AzureClient
{
    /// <summary>
    /// Scope that asks the Azure CLI credential for a token valid for every Resource Manager call.
    /// </summary>
    private const string ArmScope = "https://management.azure.com/.default";

    private readonly HttpClient http;
    private readonly TokenCredential credential;
    /// <summary>
    /// Set by SignInAsync and read, never renewed, by each SendAsync.
    /// </summary>
    private AccessToken token;

    public AzureClient()
    {
        // The environment variable wins over the app setting; if both are missing, new Uri(null)
        // throws and the client cannot be built.
        var address = Environment.GetEnvironmentVariable("AZURE_RESOURCE_MANAGER_URL") ?? ConfigurationManager.AppSettings["AzureResourceManagerUrl"];
        http = new HttpClient { BaseAddress = new Uri(address) };
        // Uses the account and tenant of the last 'az login' on this machine.
        credential = new AzureCliCredential();
    }

    /// <summary>
    ///  Gets a token for Azure Resource Manager; throws when the user is not signed in.
    /// </summary>
    public async Task SignInAsync()
    {
        token = await credential.GetTokenAsync(new TokenRequestContext(new[] { ArmScope }), default).ConfigureAwait(false);
    }

    /// <summary>
    /// Pairs are (subscription id, display name), so callers bind Item1 as the value and Item2 as
    /// the text.
    /// </summary>
    public async Task<List<Tuple<string, string>>> GetSubscriptionsAsync()
    {
        var list = await SendAsync(HttpMethod.Get, "subscriptions?api-version=2022-12-01").ConfigureAwait(false);
        return list["value"].Select(s => Tuple.Create((string)s["subscriptionId"], (string)s["displayName"])).ToList();
    }

    public async Task<List<string>> GetResourceGroupsAsync(string subscriptionId)
    {
        // Gives plain names; the wizard compares them with the typed group name, ignoring case.
        var list = await SendAsync(HttpMethod.Get, $"subscriptions/{subscriptionId}/resourcegroups?api-version=2021-04-01").ConfigureAwait(false);
        return list["value"].Select(g => (string)g["name"]).ToList();
    }

    public async Task<List<Tuple<string, string>>> GetLocationsAsync(string subscriptionId)
    {
        var list = await SendAsync(HttpMethod.Get, $"subscriptions/{subscriptionId}/locations?api-version=2022-12-01").ConfigureAwait(false);
        // Pairs are (programmatic name, display name); the name is what later goes into each
        // resource's "location".
        return list["value"].Select(l => Tuple.Create((string)l["name"], (string)l["displayName"])).ToList();
    }

    /// <summary>
    ///  The group's SQL databases as (resource id, "server/database"), without the master databases.
    /// </summary>
    public async Task<List<Tuple<string, string>>> GetSqlDatabasesAsync(string subscriptionId, string resourceGroup)
    {
        var databases = new List<Tuple<string, string>>();
        // One request for the servers, then one more per server, made one after another.
        var servers = await SendAsync(HttpMethod.Get, $"subscriptions/{subscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Sql/servers?api-version=2021-11-01").ConfigureAwait(false);
        foreach (var server in servers["value"])
        {
            // Server ids start with '/'; trimming it keeps the path relative to the base address
            // instead of rooting it at the host.
            var list = await SendAsync(HttpMethod.Get, $"{((string)server["id"]).TrimStart('/')}/databases?api-version=2021-11-01").ConfigureAwait(false);
            // Drops only databases named exactly "master"; a server "srv1" with "master" and
            // "appdb" gives one entry, e.g. ("/subscriptions/…/servers/srv1/databases/appdb",
            // "srv1/appdb").
            databases.AddRange(list["value"].Where(d => (string)d["name"] != "master")
                .Select(d => Tuple.Create((string)d["id"], $"{server["name"]}/{d["name"]}")));
        }
        return databases;
    }

    /// <summary>
    ///  The group's web apps as (resource id, name).
    /// </summary>
    public async Task<List<Tuple<string, string>>> GetWebAppsAsync(string subscriptionId, string resourceGroup)
    {
        var list = await SendAsync(HttpMethod.Get, $"subscriptions/{subscriptionId}/resourceGroups/{resourceGroup}/providers/Microsoft.Web/sites?api-version=2022-03-01").ConfigureAwait(false);
        return list["value"].Select(s => Tuple.Create((string)s["id"], (string)s["name"])).ToList();
    }

    /// <summary>
    ///  Null when the SQL server name is free, else why not.
    /// </summary>
    public async Task<string> CheckSqlServerNameAsync(string subscriptionId, string name)
    {
        var answer = await SendAsync(HttpMethod.Post, $"subscriptions/{subscriptionId}/providers/Microsoft.Sql/checkNameAvailability?api-version=2021-11-01",
            new JObject { ["name"] = name, ["type"] = "Microsoft.Sql/servers" }).ConfigureAwait(false);
        // The ?? binds tighter than ?:, so the fallback text is used only when the name is taken
        // and Azure sends no message.
        return (bool)answer["available"] ? null : (string)answer["message"] ?? "The name is not available.";
    }

    /// <summary>
    ///  Null when the web app name is free, else why not.
    /// </summary>
    public async Task<string> CheckWebAppNameAsync(string subscriptionId, string name)
    {
        var answer = await SendAsync(HttpMethod.Post, $"subscriptions/{subscriptionId}/providers/Microsoft.Web/checknameavailability?api-version=2022-03-01",
            new JObject { ["name"] = name, ["type"] = "Microsoft.Web/sites" }).ConfigureAwait(false);
        // The web check answers with "nameAvailable", not "available" as the SQL check does.
        return (bool)answer["nameAvailable"] ? null : (string)answer["message"] ?? "The name is not available.";
    }

    /// <summary>
    ///  Sends a request and gives its JSON answer; an error answer throws with Azure's message.
    /// </summary>
    public async Task<JObject> SendAsync(HttpMethod method, string path, JObject body = null)
    {
        // Disposing request and response when the method ends also frees the content streams.
        using var request = new HttpRequestMessage(method, path);
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token.Token);
        if (body != null)
            request.Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json");
        using var response = await http.SendAsync(request).ConfigureAwait(false);
        var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        // An empty body, e.g. from a 200 with no content, becomes an empty object, so callers can
        // always index the result.
        var json = string.IsNullOrEmpty(text) ? new JObject() : JObject.Parse(text);
        if (!response.IsSuccessStatusCode)
            throw new InvalidOperationException((string)json["error"]?["message"] ?? $"{(int)response.StatusCode} {response.ReasonPhrase}");
        return json;
    }
}
