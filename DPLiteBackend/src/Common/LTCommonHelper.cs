using System.Json;
using System.Threading.Tasks;
using System.Web;
using Microsoft.SharePoint.Client;
using PnP.Framework;

namespace DPLiteBackend.Common
{
    /// <summary>
    /// Helpers shared by the controllers
    /// </summary>
    public static class LTCommonHelper
    {
        /// <summary>
        /// The string under key, or null when it is missing or not a string
        /// </summary>
        public static string GetStrValue(JsonValue json, string key)
        {
            JsonValue value = Get(json, key, JsonType.String);
            return value != null ? (string)value : null;
        }

        /// <summary>
        /// The number under key, or null when it is missing or not a number
        /// </summary>
        public static double? GetNumValue(JsonValue json, string key)
        {
            JsonValue value = Get(json, key, JsonType.Number);
            return value != null ? (double?)(double)value : null;
        }

        /// <summary>
        /// The boolean under key, or false when it is missing or not a boolean
        /// </summary>
        public static bool GetBoolValue(JsonValue json, string key)
        {
            JsonValue value = Get(json, key, JsonType.Boolean);
            return value != null && (bool)value;
        }

        private static JsonValue Get(JsonValue json, string key, JsonType type)
        {
            return json != null && json.JsonType == JsonType.Object && json.ContainsKey(key) && json[key]?.JsonType == type ? json[key] : null;
        }

        /// <summary>
        /// A SharePoint context for the web, signed in as the calling user with the request's
        /// bearer token
        /// </summary>
        public static Task<ClientContext> AquireSPUserContextByWebUrlAsync(string webUrl)
        {
            var token = HttpContext.Current?.Request.Headers["Authorization"]?.Substring("Bearer ".Length);
            return Task.FromResult(new AuthenticationManager().GetAccessTokenContext(webUrl, token));
        }
    }
}
