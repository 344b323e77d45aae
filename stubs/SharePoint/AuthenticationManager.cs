// Stand-in for PnP.Framework's AuthenticationManager (PnP.Framework is not served, and Azure AD
// sign-in cannot be had here): it hands out stand-in ClientContexts (see ClientContext.cs) without
// asking any identity provider.
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.SharePoint.Client;

namespace PnP.Framework
{
    public class AuthenticationManager
    {
        public AuthenticationManager()
        {
        }

        /// <summary>
        /// App-only sign-in with a certificate.
        /// </summary>
        public AuthenticationManager(string clientId, X509Certificate2 certificate, string tenantId)
        {
        }

        public Task<ClientContext> GetContextAsync(string siteUrl) => Task.FromResult(new ClientContext(siteUrl));

        /// <summary>
        /// Sign-in as the user whose access token is given.
        /// </summary>
        public ClientContext GetAccessTokenContext(string siteUrl, string accessToken) => new ClientContext(siteUrl);
    }
}
