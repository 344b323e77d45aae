using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DPLiteDataLayer.Models
{
    /// <summary>
    /// Entity
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Id
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Tenant Id
        /// </summary>
        public Guid TenantId { get; set; }

        /// <summary>
        /// M365 or custom (certificate) tenant
        /// </summary>
        public string ADTenant { get; set; }

        /// <summary>
        /// SharePoint Online or custom (certificate) tenant
        /// </summary>
        public string SPTenant { get; set; }

        /// <summary>
        /// The Application (Client) Id
        /// </summary>
        public string ApplicationId { get; set; }

        /// <summary>
        /// A comma seperated list of approved job operator Ids
        /// </summary>
        public string Operators { get; set; }

        /// <summary>
        /// Client Certificate with application permissions
        /// </summary>
        public string Certificate { get; set; }

        /// <summary>
        /// Client certificate password
        /// </summary>
        public string CertificatePassword { get; set; }

        /// <summary>
        /// Specify at what level to log job actions
        /// </summary>
        public LogLevel? LogLevel { get; set; }

        /// <summary>
        /// Retain logs for the (N) most recent days. If ommitted, logs will be retained indefinitely
        /// </summary>
        public int? LogRetention { get; set; }

        /// <summary>
		/// Gets a job admin site url
		/// </summary>
		/// <returns>The job admin site url</returns>
		public string GetAdminSiteUrl()
        {
            string url = string.Empty;

            // A null or empty SPTenant skips the trimming and leaves url empty.
            if (!string.IsNullOrEmpty(SPTenant))
            {
                // cut off any portion of the url starting at the /_layouts/ segment
                int layoutsIndex = SPTenant.IndexOf("/_layouts/");
                url = layoutsIndex >= 0 ? SPTenant.Substring(0, layoutsIndex) : SPTenant;
            }

            // Returns an empty string when SPTenant is null or empty, so callers never receive
            // null.
            return url;
        }
    }
}
