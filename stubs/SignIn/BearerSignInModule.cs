// Stand-in for the server's Azure AD bearer-token sign-in, which runs through OWIN middleware that
// cannot be had here. It reads "Authorization: Bearer <jwt>", decodes the token's payload WITHOUT
// checking its signature, and signs the request in as the payload's "upn" claim. No header, no user.
using System;
using System.Security.Principal;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace BearerSignIn
{
    public class BearerSignInModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.AuthenticateRequest += (sender, e) =>
            {
                var httpContext = ((HttpApplication)sender).Context;
                var upn = GetUpn(httpContext.Request.Headers["Authorization"]);
                if (!string.IsNullOrEmpty(upn))
                    httpContext.User = new GenericPrincipal(new GenericIdentity(upn, "Bearer"), new string[0]);
            };
        }

        /// <summary>
        /// The "upn" claim of a bearer JWT's payload, or null.
        /// </summary>
        public static string GetUpn(string authorization)
        {
            var parts = authorization?.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) == true
                ? authorization.Substring(7).Trim().Split('.') : null;
            if (parts == null || parts.Length < 2)
                return null;
            var payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            try
            {
                return (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))["upn"];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Dispose()
        {
        }
    }
}
