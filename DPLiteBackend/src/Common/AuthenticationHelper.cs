using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using DPLiteDataLayer.Models;
using Microsoft.SharePoint.Client;
using PnP.Framework;

namespace DPLiteBackend.Common
{
    /// <summary>
    /// App-only SharePoint contexts made from the account configuration
    /// </summary>
    public static class AuthenticationHelper
    {
        /// <summary>
        /// An app-only context for the job admin site of the first Account, or null when there is
        /// no Account or it lacks its application id, certificate, password or tenant
        /// </summary>
        public static async Task<ClientContext> GetClientContextPnP()
        {
            using (var db = new DPContext())
            {
                return await GetClientContextPnP(db.Accounts.FirstOrDefault());
            }
        }

        /// <summary>
        /// An app-only context for the account's job admin site, or null when the account lacks
        /// what it takes
        /// </summary>
        public static async Task<ClientContext> GetClientContextPnP(Account account)
        {
            if (account == null || string.IsNullOrEmpty(account.ApplicationId) || string.IsNullOrEmpty(account.Certificate)
                || string.IsNullOrEmpty(account.CertificatePassword) || string.IsNullOrEmpty(account.ADTenant))
            {
                return null;
            }
            var certificate = new X509Certificate2(Convert.FromBase64String(account.Certificate), account.CertificatePassword, X509KeyStorageFlags.Exportable);
            var authManager = new AuthenticationManager(account.ApplicationId, certificate, account.ADTenant);
            return await authManager.GetContextAsync(account.GetAdminSiteUrl());
        }
    }
}
