using System;
using System.Linq;
using System.Threading.Tasks;
using DPLiteDataLayer.Models;

namespace DPLiteBackend.Common
{
    /// <summary>
    /// Role checks against SharePoint
    /// </summary>
    public static class AuthorizationHelper
    {
        /// <summary>
        /// True when the account's admin site lists the user as a site collection administrator
        /// </summary>
        public static async Task<bool> IsSharePointAdministrator(string loginName, Account account)
        {
            var context = await AuthenticationHelper.GetClientContextPnP(account);
            if (context == null)
                return false;
            using (context)
            {
                var users = context.Web.SiteUsers;
                context.Load(users);
                await context.ExecuteQueryAsync();
                // Claims logins look like "i:0#.f|membership|user@tenant"
                return users.Any(u => u.IsSiteAdmin && (string.Equals(u.LoginName, loginName, StringComparison.OrdinalIgnoreCase)
                    || u.LoginName.EndsWith("|" + loginName, StringComparison.OrdinalIgnoreCase)));
            }
        }
    }
}
